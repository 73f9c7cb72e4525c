using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The player's saved state. The first use of SharedInformation loads the saved player, else makes
/// a new one.
/// </summary>
public class PlayerInformation
{
    public int Money;
    public int Gem;
    public int TalentsPoints;
    public int Level = 1;
    public int MedecineCount;
    public int BulletCount;
    public int MaxBulletCount = 1000;
    public List<BuffState> BuffStates = new List<BuffState>();

    static PlayerInformation sharedInformation;
    static XmlSerializer serializer = new XmlSerializer(typeof(PlayerInformation));

    public static PlayerInformation SharedInformation
    {
        get
        {
            if (sharedInformation == null)
            {
                string saved = PlayerPrefs.GetString("PlayerInformation");
                sharedInformation = saved == "" ? new PlayerInformation() : (PlayerInformation)serializer.Deserialize(new StringReader(saved));
            }
            return sharedInformation;
        }
    }

    /// <summary>
    /// Puts the whole player under one PlayerPrefs key, and writes it to disk at once when toDisk.
    /// </summary>
    public void Save(bool toDisk)
    {
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, this);
        PlayerPrefs.SetString("PlayerInformation", writer.ToString());
        if (toDisk)
        {
            PlayerPrefs.Save();
        }
    }
}
