// Stand-in for NGUI's UILabel: a widget that shows a line of text.
public class UILabel : UIWidget
{
	string mText = "";

	/// <summary>The text shown; null is kept as an empty string, as NGUI does.</summary>
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
