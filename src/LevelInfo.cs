/*
 * Pairs a level id with a price and a condition value, all held in anti-cheat obscured types and
 * settable after construction.
 */
using CodeStage.AntiCheat.ObscuredTypes;
public class LevelInfo  {

    public LevelInfo(ObscuredInt _id, ObscuredDouble _price, ObscuredDouble _condition)
    {
        levelID = _id;
        price = _price;
        condition = _condition;
        
    }
    public ObscuredInt levelID { get; set; }
    public ObscuredDouble price { get; set; }
    public ObscuredDouble condition { get; set; }

}
