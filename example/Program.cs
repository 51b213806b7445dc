// The start: does Unity's part for one run of the game. It builds the menu scene and presses Play,
// builds the city scene with the job named on the command line, and plays it frame by frame.
using System;
using System.Linq;
using CnControls;
using CoverShooter;
using UnityEngine;

string[] jobs = Enum.GetNames<Mission>();
// With no argument, the job is taxi; a name must match an enum member exactly, including case.
string name = args.Length > 0 ? args[0] : "taxi";
// Checked before Enum.Parse, so an unknown name prints the list and exits with code 1 instead of
// throwing.
if (!jobs.Contains(name))
{
    Console.WriteLine("Unknown job " + name + "; the jobs are: " + string.Join(", ", jobs));
    return 1;
}
Mission job = Enum.Parse<Mission>(name);

MainMenu menu = MenuScene.Build(Market.GooglePlay);
Engine.Frame();
Console.WriteLine("Menu: Play");
menu.OnBtnPlay();

CityScene city = new CityScene(job);
Engine.Frame();
Console.WriteLine(city.manager.moneyText.text);
Console.WriteLine("StartWorking: " + job);
// Press marks the current frame count, so GetButtonDown is true only during the next Frame call,
// which then moves the count past it.
CnInputManager.Press("StartWorking");
Engine.Frame();

// Read after the StartWorking frame; for the truck only the finish is driven, and firefighter gets
// an empty route.
GameObject[] route = job switch
{
    Mission.taxi => new[] { city.taxi.currentMission.startPoint, city.taxi.currentMission.finishPoint },
    Mission.ambulance => new[] { city.ambulance.currentMission.startPoint, city.ambulance.currentMission.finishPoint },
    Mission.police => new[] { city.police.currentMission.startPoint, city.police.currentMission.finishPoint },
    Mission.truck => new[] { city.truck.currentMission.finishPoint },
    _ => new GameObject[0]
};
// Health is set to zero and a frame runs before the car drives to the start point.
if (job == Mission.police)
{
    Console.WriteLine("The suspect is shot down");
    city.citizen.GetComponent<CharacterHealth>().Health = 0;
    Engine.Frame();
}
// Order matters: a stop point is hidden, so it ignores the trigger until the start point's handler
// shows it.
foreach (GameObject point in route)
{
    Console.WriteLine("Drive into " + point.name);
    city.Drive(point);
}

// Completion is checked first; with neither screen shown, the job is still running.
if (city.manager.missionCompletedGui.activeSelf)
{
    Console.WriteLine("Completed: " + city.manager.rewardText.text);
}
else
{
    Console.WriteLine(city.manager.missionFailedGui.activeSelf ? "Failed" : "The job goes on");
}
Console.WriteLine(city.manager.moneyText.text);

Console.WriteLine("Two pedestrians killed");
city.offence.PedastrianKilled();
city.offence.PedastrianKilled();
Console.WriteLine("Stars: " + city.offence.stars.Count(s => s.activeSelf) + ", siren " + (city.offence.sirenFX.isPlaying ? "on" : "off"));
// Lists every active clone, named as Instantiate names copies.
foreach (GameObject cop in CityScene.Cops())
{
    Console.WriteLine("Cop " + cop.name + " at " + cop.transform.position);
}

Console.WriteLine("Music: " + city.music.clip.name);
// The minimap test's pattern gives (250, 600, 120) and (90, 45, 0) here.
city.car.transform.position = new Vector3(250, 0, 120);
city.car.transform.rotation = Quaternion.Euler(0, 45, 0);
Engine.Frame();
Console.WriteLine("Minimap camera at " + city.miniMap.miniMapCamera.position + ", turned " + city.miniMap.miniMapCamera.eulerAngles);
return 0;
