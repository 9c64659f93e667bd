// Stand-in for Microsoft.Office.Core's command bars (the Office type library the 2003 IDE hands its
// add-ins through DTE.CommandBars), with only the members the 2003 add-in calls. As in the Office
// library, these are interfaces: the IDE implements them (here the stand-in IDE, stubs/VSHost).
namespace Microsoft.Office.Core
{
	/// <summary>Kind of control to add to a bar.</summary>
	public enum MsoControlType
	{
		msoControlCustom = 0,
		msoControlButton = 1,
		msoControlEdit = 2,
		msoControlDropdown = 3,
		msoControlComboBox = 4,
		msoControlPopup = 10
	}

	/// <summary>How a button shows its icon and caption.</summary>
	public enum MsoButtonStyle
	{
		msoButtonAutomatic = 0,
		msoButtonIcon = 1,
		msoButtonCaption = 2,
		msoButtonIconAndCaption = 3
	}

	/// <summary>Where a bar is docked.</summary>
	public enum MsoBarPosition
	{
		msoBarLeft = 0,
		msoBarTop = 1,
		msoBarRight = 2,
		msoBarBottom = 3,
		msoBarFloating = 4,
		msoBarPopup = 5,
		msoBarMenuBar = 6
	}

	/// <summary>Raised when a button is clicked.</summary>
	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

	/// <summary>The application's bars.</summary>
	public interface CommandBars
	{
		int Count { get; }

		/// <summary>The bar of a name (or 1-based index); an unknown name throws ArgumentException.</summary>
		CommandBar this[object Index] { get; }

		CommandBar Add(object Name, object Position, object MenuBar, object Temporary);
	}

	/// <summary>A toolbar.</summary>
	public interface CommandBar
	{
		string Name { get; set; }

		bool Visible { get; set; }

		MsoBarPosition Position { get; set; }

		int RowIndex { get; set; }

		int Left { get; set; }

		int Top { get; set; }

		int Width { get; set; }

		int Height { get; set; }

		CommandBarControls Controls { get; }

		void Delete();
	}

	/// <summary>The controls of a bar, 1-based.</summary>
	public interface CommandBarControls
	{
		int Count { get; }

		CommandBarControl this[object Index] { get; }

		CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary);
	}

	/// <summary>A control on a bar.</summary>
	public interface CommandBarControl
	{
		string Caption { get; set; }

		/// <summary>1-based position on its bar.</summary>
		int Index { get; }

		void Delete(object Temporary);
	}

	/// <summary>A button on a bar.</summary>
	public interface CommandBarButton : CommandBarControl
	{
		int FaceId { get; set; }

		MsoButtonStyle Style { get; set; }

		event _CommandBarButtonEvents_ClickEventHandler Click;
	}
}
