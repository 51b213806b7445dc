// Stand-in for the character selector asset's save: SelectorSave with its coins, and MalbersTools,
// which writes it to and reads it from XML text (kept in PlayerPrefs by the scripts).
using System.IO;
using System.Xml.Serialization;

namespace MalbersAnimations.Selector
{
    public class SelectorSave
    {
        public int Coins;
    }
}

namespace MalbersAnimations.Utilities
{
    public static class MalbersTools
    {
        public static string Serialize<T>(T value)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(T)).Serialize(writer, value);
            return writer.ToString();
        }

        public static T Deserialize<T>(string text)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(text));
        }
    }
}
