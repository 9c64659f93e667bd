/*
 * Enumerates whether a command bar renders as a menu or a toolbar.
 */
namespace Reflector.UserInterface
{
    public enum CommandBarStyle
    {
        Menu,
        ToolBar
    }
}
