// Part of the stand-in for the NGUI widget library: a widget that shows a text; draws nothing.
public class UILabel : UIWidget
{
	private string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}
}
