namespace PrisaTix.SystemFunctionLib
{
    /// <summary>Raised with the command code of a clicked menu item or button.</summary>
    public delegate void UserMenuOPEventHanlder(MenuOPTypeEnum menuType);

    /// <summary>Callback with no arguments and no result.</summary>
    public delegate void VoidEventHandler();
}
