/// <summary>
/// Record of one played game: a long date value, a win flag and a double result, all set by the
/// constructor and writable afterwards.
/// </summary>
public class GameHistory {
	
	private long _date;
	private bool _didWin;
	private double _result;
	
	public GameHistory(long date, bool didWin, double result) {
		_date = date;
		_didWin = didWin;
		_result = result;
	}
	
	public long Date {
		get { return _date; }
		set { _date = value; }
	}
	
	public bool DidWin {
		get { return _didWin; }
		set { _didWin = value; }
	}
	
	public double Result {
		get { return _result; }
		set { _result = value; }
	}
}
