namespace PrisaTix.SystemFunctionLib
{
    /// <summary>
    /// How a command relates to the page operation that waits for a page selection.
    /// </summary>
    public static class EventManager
    {
        /// <summary>
        /// True when menuType carries on the waiting page selection, or is the OCR range
        /// selection: the same operation again, the range delete of a waiting delete, or, in the
        /// single page mode (imageEnMode 1), a move to another page to select on.
        /// </summary>
        public static bool MappingEvent(MenuOPTypeEnum waiting, MenuOPTypeEnum menuType, int imageEnMode)
        {
            if (menuType == MenuOPTypeEnum.eMenuOPOcrPage)
            {
                return true;
            }
            if (waiting == MenuOPTypeEnum.eMenuOPClearOperate)
            {
                return false;
            }
            return menuType == waiting
                || (waiting == MenuOPTypeEnum.eMenuOPDeletePage && menuType == MenuOPTypeEnum.eMenuOPDeletePageRange)
                || (imageEnMode == 1 && menuType >= MenuOPTypeEnum.eMenuOPFirstPage && menuType <= MenuOPTypeEnum.eMenuOPCurrentPage);
        }

        /// <summary>True for the switches between the one, two, four and eight page views.</summary>
        public static bool IsPageModeChanged(MenuOPTypeEnum menuType)
        {
            return menuType >= MenuOPTypeEnum.单页显示 && menuType <= MenuOPTypeEnum.八页显示;
        }

        /// <summary>True when an operation waits in the single page mode, where the current page needs no selection.</summary>
        public static bool CheckSinglePageEvent(MenuOPTypeEnum waiting, int imageEnMode)
        {
            return waiting != MenuOPTypeEnum.eMenuOPClearOperate && imageEnMode == 1;
        }
    }
}
