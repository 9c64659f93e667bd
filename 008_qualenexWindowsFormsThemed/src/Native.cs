namespace qualenex.Windows.Forms.Themed
{
	#region Enumerations
	internal enum THEMESIZE
	{
		TS_MIN, // minimum size
		TS_TRUE, // size without stretching
		/// <summary>
		/// Order matters; these start at zero and match the native size kinds.
		/// </summary>
		TS_DRAW // size that theme mgr will use to draw part
	}

	internal enum ButtonPart
	{
		PushButton = 1,
		RadioButton = 2,
		CheckBox = 3,
		GroupBox = 4,
		UserButton = 5
	}

	// TABINFO
	internal enum TabPart
	{
		/// <summary>
		/// Values are native part and state numbers; changing them draws the wrong theme part.
		/// </summary>
		Body = 10
	}

	// PUSHBUTTONSTATES
	internal enum ThemedButtonState
	{
	    Normal = 1,
		Hot,
		Pressed,
		Disabled,
		Defaulted
	}

	internal enum GroupBoxPartState 
	{
		Normal = 1, 
		Disabled
	}

	#endregion

}
