/// <summary>
/// Looks up a localized label for indices MT8, MT11 and MT13 in ZH_TW or EN_US; all three share one
/// text per language, which keeps a literal [cards] token unreplaced. LoserMultiplier holds four
/// ints passed in and exposes them read-only.
/// </summary>
public class MultiplierText {
	
	string _text;
	
	public MultiplierText(string index, string language)
	{
		// Any other language or index leaves _text null, so Text returns null.
		switch (language)
		{
		case "ZH_TW":
			switch (index)
			{
				case "MT8":
				_text = "剩餘[cards]張";
				break;
				case "MT11":
				_text = "剩餘[cards]張";
				break;
				case "MT13":
				_text = "剩餘[cards]張";
				break;
			}
		break;
		case "EN_US":
			switch (index)
			{
				case "MT8":
				_text = "[cards] Cards Left";
				break;
				case "MT11":
				_text = "[cards] Cards Left";
				break;
				case "MT13":
				_text = "[cards] Cards Left";
				break;
			}
		break;
		}
	}
	
	public string Text
	{
		get
		{
			return _text;
		}
	}
}

public class LoserMultiplier {
	
	int _hasMT8;
	int _hasMT11;
	int _hasMT13;
	int _cardCounts;
	
	/// <summary>
	/// Values are stored as given, with no range checks.
	/// </summary>
	public LoserMultiplier(int hasMT8, int hasMT11, int hasMT13, int cardCounts)
	{
		_hasMT8 = hasMT8;
		_hasMT11 = hasMT11;
		_hasMT13 = hasMT13;
		_cardCounts = cardCounts;
	}
	
	public int HasMoreThan8
	{
		get
		{
			return _hasMT8;
		}
	}
	
	public int HasMoreThan11
	{
		get
		{
			return _hasMT11;
		}
	}
	
	public int HasMoreThan13
	{
		get
		{
			return _hasMT13;
		}
	}
	
	public int CardCounts
	{
		get
		{
			return _cardCounts;
		}
	}
}
