using UnityEngine;

namespace FairyGUI
{
	/// <summary>
	/// Parameterless callback for handlers that do not need the EventContext.
	/// </summary>
	public delegate void EventCallback0();

	/// <summary>
	/// Receives the EventContext of the event being dispatched.
	/// </summary>
	public delegate void EventCallback1(EventContext context);

	/// <summary>
	/// Fill Method defines how to fill an image with a given fill origin.
	/// </summary>
	public enum FillMethod
	{
		/// <summary>
		/// No fill
		/// </summary>
		None = 0,

		/// <summary>
		/// Fill image horizontally.
		/// </summary>
		Horizontal = 1,

		/// <summary>
		/// Fill image vertically.
		/// </summary>
		Vertical = 2,

		/// <summary>
		/// Fill image radically from  one of the 4 corners.
		/// </summary>
		Radial90 = 3,

		/// <summary>
		/// Fill image radically from the start or end, either horizontally or vertically.
		/// </summary>
		Radial180 = 4,

		/// <summary>
		/// Fill image radically from the center.
		/// </summary>
		Radial360 = 5
	}

	/// <summary>
	/// Defines how an image should fill it's parent.
	/// </summary>
	public enum FillType
	{
		/// <summary>
		/// Values are explicit, so an int cast to FillType keeps its meaning if members are
		/// reordered.
		/// </summary>
		None = 0,
		Scale = 1,
		ScaleMatchHeight = 2,
		ScaleMatchWidth = 3,
		ScaleFree = 4,
		ScaleNoBorder = 5
	}

	/// <summary>
	/// No explicit values: None is 0 and each member takes its position, so inserting one shifts
	/// the rest.
	/// </summary>
	public enum FitScreen
    {
		None,
		FitSize,
		FitWidthAndSetMiddle,
		FitHeightAndSetCenter
	}

	/// <summary>
	/// Defines the various options for flipping the content of a DisplayObject.
	/// </summary>
	public enum FlipType
	{
		/// <summary>
		/// Not marked Flags, yet Both is 3, the same as Horizontal | Vertical (1 | 2).
		/// </summary>
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		Both = 3
	}

	public enum FocusRule
	{
		NotFocusable = 0,
		Focusable = 1,
		NavigationBase = 2
	}

	public delegate void GTweenCallback();

	/// <summary>
	/// Same as GTweenCallback but receives the tweener that fired.
	/// </summary>
	public delegate void GTweenCallback1(GTweener tweener);

	public enum GroupLayoutType
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2
	}

	public enum HitTestMode
	{
		Default = 0,
		Raycast = 1
	}

	public interface IColorGear
	{
		Color color { get; set; }
	}

	public interface IFilter
	{
		DisplayObject target { get; set; }

		void Update();

		void Dispose();
	}

	public interface IHitTest
	{
		bool HitTest(Rect contentRect, Vector2 localPoint);
	}

	public interface IMeshFactory
	{
		void OnPopulateMesh(VertexBuffer vb);
	}

	public interface ITextColorGear : IColorGear
	{
		Color strokeColor { get; set; }
	}

	public interface ITweenListener
	{
		void OnTweenStart(GTweener tweener);

		void OnTweenUpdate(GTweener tweener);

		void OnTweenComplete(GTweener tweener);
	}

	public interface IUISource
	{
		/// <summary>
		/// loaded has no setter in this interface; Load reports completion through the callback.
		/// </summary>
		string fileName { get; set; }
		bool loaded { get; }

		void Load(UILoadCallback callback);
	}

	public delegate string ListItemProvider(int index);

	/// <summary>
	/// Marked for xLua so a Lua function can be supplied wherever this renderer is expected.
	/// </summary>
	[XLua.CSharpCallLua]
	public delegate void ListItemRenderer(int index, GObject item);

	/// <summary>
	/// Defines the layout of a list control.
	/// </summary>
	public enum ListLayoutType
	{
		SingleColumn = 0,
		SingleRow = 1,
		FlowHorizontal = 2,
		FlowVertical = 3,
		Pagination = 4
	}

	/// <summary>
	/// Defines user behaviour when click items in a list control.
	/// </summary>
	public enum ListSelectionMode
	{
		Single = 0,
		Multiple = 1,
		Multiple_SingleClick = 2,
		None = 3
	}

	/// <summary>
	/// Defines margins.
	/// </summary>
	public struct Margin
	{
		/// <summary>
		/// Margin for left edge.
		/// </summary>
		public int left;

		/// <summary>
		/// Margin for right edge.
		/// </summary>
		public int right;

		/// <summary>
		/// Margin for top edge.
		/// </summary>
		public int top;

		/// <summary>
		/// Margin for bottom edge.
		/// </summary>
		public int bottom;
	}

	/// <summary>
	/// Powers of two, so flags combine: Clipped | Grayed is 1 + 16 = 17.
	/// </summary>
	[System.Flags]
	public enum MaterialFlags
	{
		Clipped = 1,
		SoftClipped = 2,
		StencilTest = 4,
		AlphaMask = 8,
		Grayed = 16,
		ColorFilter = 32
	}

	/// <summary>
	/// Defines the origin of a 180 degree fill process.
	/// </summary>
	public enum Origin180
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3
	}

	/// <summary>
	/// Defines the origin of a 360 degree fill process.
	/// </summary>
	public enum Origin360
	{
		Top = 0,
		Bottom = 1,
		Left = 2,
		Right = 3
	}

	/// <summary>
	/// Defines the origin of a 90 degree fill process.
	/// </summary>
	public enum Origin90
	{
		TopLeft = 0,
		TopRight = 1,
		BottomLeft = 2,
		BottomRight = 3
	}

	/// <summary>
	/// Defines the origin of a horizontal fill process.
	/// </summary>
	public enum OriginHorizontal
	{
		Left = 0,
		Right = 1
	}

	/// <summary>
	/// Defines the origin of a vertical fill process.
	/// </summary>
	public enum OriginVertical
	{
		Top = 0,
		Bottom = 1
	}

	/// <summary>
	/// Defines how content should be clipped when part of it is out of GComponent's viewport.
	/// </summary>
	public enum OverflowType
	{
		Visible = 0,
		Hidden = 1,
		Scroll = 2
	}

	public delegate void PlayCompleteCallback();

	/// <summary>
	/// No explicit values, so Auto is 0 and is what an unset field holds.
	/// </summary>
	public enum PopupDirection
	{
		Auto,
		Up,
		Down
	}

	/// <summary>
	/// Defines progress title type of a progressive control.
	/// </summary>
	public enum ProgressTitleType
	{
		Percent = 0,    // [0,1] --> [0%,100%]
		ValueAndMax = 1,// [0,1] --> [0,max]
		Value = 2,      // [0,1] --> [0,1]
		Max = 3         // [0,1] --> [1,max]
	}

	public enum ScrollBarDisplayType
	{
		Default = 0,
		Visible = 1,
		Auto = 2,
		Hidden = 3
	}

	public enum ScrollType
	{
		Horizontal = 0,
		Vertical = 1,
		Both = 2
	}

	public delegate void TimerCallback(object param);

	public enum TransitionActionType
	{
		XY = 0,
		Size = 1,
		Scale = 2,
		Pivot = 3,
		Alpha = 4,
		Rotation = 5,
		Color = 6,
		Animation = 7,
		Visible = 8,
		Sound = 9,
		Transition = 10,
		Shake = 11,
		ColorFilter = 12,
		Skew = 13,
		Text = 14,
		Icon = 15,
		/// <summary>
		/// Unknown is the highest value, after every named action.
		/// </summary>
		Unknown = 16
	}

	public delegate void TransitionHook();

	public enum TweenPropType
	{
		None = 0,
		X = 1,
		Y = 2,
		Z = 3,
		XY = 4,
		Position = 5,
		Width = 6,
		Height = 7,
		Size = 8,
		ScaleX = 9,
		ScaleY = 10,
		Scale = 11,
		Rotation = 12,
		RotationX = 13,
		RotationY = 14,
		Alpha = 15,
		Progress = 16
	}

	public delegate void UILoadCallback();

	/// <summary>
	/// Defines the vertical alignment of text.
	/// </summary>
	public enum VertAlignType
	{
		Top = 0,
		Middle = 1,
		Bottom = 2
	}
}
