/*
 * Names of the stored settings; the Enum overloads of SettingCollection use each member's name as
 * the key, so ShowLineNumbers is stored under the text ShowLineNumbers.
 */
namespace qualenex.SnippetCompiler.Configuration
{
	public enum SettingName
	{
		/// <summary>
		/// Keys come from names, not numeric values, so reordering members is harmless, but
		/// renaming one leaves its saved value unread.
		/// </summary>
		ShowLineNumbers,
		AsteriskOnTab,
		EnableBraceMatching,
		WhitespaceVisible,
		ConvertTabsToSpaces,
		DefaultLanguageName,
		EditorFontName,
		EditorFontSize,
		ErrorFontName,
		ErrorFontSize,
		OutputFontName,
		OutputFontSize,
		SpacesPerTab,
		RedirectOutput,
		MinimizeToTrayOnClose,
		RunFromCommandPrompt,
		StartMinimized,
		ShowPathOnTab,
		EnableMethodSignature,
		EnableMemberCompletion,
		MinimizeToTray,
		MultiRowTabs,
		ShowPathOnTabLength,
		PromptToSaveOnClosedIfModified,
		CreateXmlDocumentation,
		ShowErrorsOutput,
		TemplatesPath,
		SavedSnippetsPath,
		FormSize,
		OutputPanelHeight,
		MostRecentVersion,
		ForcedRuntimeVersion,
		ForceRuntime,
		ShowMethodInformation,
		GenerateDebugSymbols,
		LockToolbars,
		CustomAssemblyName,
		WindowLocation,
		SaveWindowLocation,	
		UseCustomAssemblyName,
		WindowIsMaximized
	}
}
