/*
 * Two enumerations that classify HTML element kinds and XML tag kinds.
 */
namespace FairyGUI.Utils
{
	public enum HtmlElementType
	{
		Text = 0,
		Link = 1,
		Image = 2,
		Input = 3,
		Select = 4,
		Object = 5,
		LinkEnd = 6
	}

	public enum XMLTagType
	{
		Start = 0,
		End = 1,
		Void = 2,
		CDATA = 3,
		Comment = 4,
		Instruction = 5
	}
}
