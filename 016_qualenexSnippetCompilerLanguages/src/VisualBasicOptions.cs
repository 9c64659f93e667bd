/*
 * Builds on a passed-in settings collection and exposes three Visual Basic flags, each read and
 * written by string key through the base class's boolean getter and value setter.
 */
namespace qualenex.SnippetCompiler.Languages;

using qualenex.SnippetCompiler.Configuration;

/// <summary>
/// Exposes Visual Basic compiler options.
/// </summary>
public class VisualBasicOptions : SettingCollection
{
    public VisualBasicOptions(SettingCollection settings)
        : base(settings)
    { }

    /// <summary>
    /// Gets or sets whether to enable OptionExplicit.
    /// </summary>
    public bool OptionExplicit
    {
        // The getter and setter must use the same key string, or a stored value would never be
        // read back.
        get { return GetBoolean("OptionExplicit", true); }
        set { SetValue("OptionExplicit", value); }
    }

    /// <summary>
    /// Gets or sets whether to enable OptionStrict.
    /// </summary>
    public bool OptionStrict
    {
        get { return GetBoolean("OptionStrict", true); }
        set { SetValue("OptionStrict", value); }
    }

    /// <summary>
    /// Gets or sets whether to enable OptionCompareBinary.
    /// </summary>
    public bool OptionCompareBinary
    {
        // As with the other two flags, true is the fallback passed for this key.
        get { return GetBoolean("OptionCompareBinary", true); }
        set { SetValue("OptionCompareBinary", value); }
    }
}
