/*
 * Every frame, places a player marker at height 300 and a minimap camera at height 600 over the
 * character's X/Z position. Both look straight down and turn with the character's heading.
 */
using UnityEngine;

public class MiniMap : MonoBehaviour
{
    public Transform playerIndicatorTransform;
    public Transform playerTransform;
    public Transform miniMapCamera;

    [HideInInspector]
    public Transform mainCharacter;
    void Start()
    {
        // mainCharacter is copied from playerTransform only once, here. Update reads only
        // mainCharacter, so reassigning it later makes the minimap follow a different transform.
        mainCharacter = playerTransform;
    }

    public void SetNextSector()
    {
    }

    // Update is called once per frame
    void Update()
    {
        playerIndicatorTransform.position = new Vector3(mainCharacter.position.x, 300, mainCharacter.position.z);
        playerIndicatorTransform.rotation = Quaternion.Euler(90, mainCharacter.eulerAngles.y, 0);

        miniMapCamera.position = new Vector3(mainCharacter.position.x, 600, mainCharacter.position.z);
        miniMapCamera.rotation = Quaternion.Euler(90, mainCharacter.eulerAngles.y, 0);
    }
}
