/// <summary>
/// Stores six integers, each given once to the constructor and read back through a matching
/// get-only property. No member changes them afterward, so an instance's values stay fixed.
/// </summary>
public class WinnerMultiplier {

    /// <summary>
    /// The zero initializers never show through, because the only constructor assigns every field.
    /// </summary>
    private int _lastIsTwo = 0;
    private int _lastIsFoak = 0;
    private int _lastIsSF = 0;
    private int _lastIsDragon = 0;
    private int _lastIsFullHouse = 0;
    private int _lastIsStraight = 0;

    /// <summary>
    /// Copies each argument to its field in the same order without checks, so zero or negative
    /// values are kept unchanged.
    /// </summary>
    public WinnerMultiplier(int lastIsTwo, int lastIsFoak, int lastIsSF, int lastIsDragon, int lastIsFullHouse, int lastIsStraight) {

        _lastIsTwo = lastIsTwo;
        _lastIsFoak = lastIsFoak;
        _lastIsSF = lastIsSF;
        _lastIsDragon = lastIsDragon;
        _lastIsFullHouse = lastIsFullHouse;
        _lastIsStraight = lastIsStraight;
    }

    public int LastIsTwo {
        get {
            return _lastIsTwo;
        }
    }

    public int LastIsFoak {
        get {
            return _lastIsFoak;
        }
    }

    public int LastIsSF {
        get {
            return _lastIsSF;
        }
    }
    public int LastIsDragon {
        get {
            return _lastIsDragon;
        }
    }
    public int LastIsFullHouse {
        get {
            return _lastIsFullHouse;
        }
    }
    public int LastIsStraight {
        get {
            return _lastIsStraight;
        }
    }
}
