using System.Collections.Generic;

/// <summary>
/// A buff of the catalogue. A negative Price is a gem cost, a positive Price a money cost, and a
/// Price of 0 keeps the buff out of the shop. Ids are single digits.
/// </summary>
public class BuffInformation
{
    public int Id;
    public string Name;
    public string Description;
    public int Price;
    /// <summary>
    /// Minutes.
    /// </summary>
    public int ActiveTime;
    public string ActiveTimeString;
    public float Bonus;
    public int Type;

    public static List<BuffInformation> Buffs = new List<BuffInformation>
    {
        new BuffInformation { Id = 1, Name = "Rage", Description = "Damage +20%", Price = -1, ActiveTime = 30, ActiveTimeString = "30 min", Bonus = 0.2f, Type = 0 },
        new BuffInformation { Id = 2, Name = "Armor", Description = "Damage taken -20%", Price = 1, ActiveTime = 30, ActiveTimeString = "30 min", Bonus = 0.2f, Type = 1 },
        new BuffInformation { Id = 3, Name = "Greed", Description = "Money +50%", Price = 1, ActiveTime = 60, ActiveTimeString = "1 h", Bonus = 0.5f, Type = 2 },
        new BuffInformation { Id = 4, Name = "Lucky start", Description = "Gems +10%", Price = 0, ActiveTime = 10, ActiveTimeString = "10 min", Bonus = 0.1f, Type = 3 },
    };
}

public class BuffState
{
    public BuffInformation Information;
    public System.DateTime BuffTime;
}
