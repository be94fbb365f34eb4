using System;
using System.Collections.Generic;

namespace PrisaTix.SystemFunctionLib
{
    /// <summary>
    /// Page navigation by view mode: viewMode pages are shown at once, in groups 1..viewMode,
    /// viewMode+1..2*viewMode and so on; the group shown is the one that holds pageNo.
    /// </summary>
    public static class CommonCls
    {
        /// <summary>The pages shown now, in order, keyed by their position in the view.</summary>
        public static SortedList<int, int> CalPageNosByViewMode(int pageCount, int pageNo, int viewMode)
        {
            SortedList<int, int> pageNos = new SortedList<int, int>();
            int first = (Math.Max(pageNo, 1) - 1) / viewMode * viewMode + 1;
            for (int page = first; page <= pageCount && page < first + viewMode; page++)
            {
                pageNos.Add(page - first, page);
            }
            return pageNos;
        }

        /// <summary>True when the first page is shown already.</summary>
        public static bool CheckIsFirstPage(int pageCount, int pageNo, int viewMode)
        {
            return CalPageNosByViewMode(pageCount, pageNo, viewMode).ContainsValue(1);
        }

        /// <summary>True when there is no page before the ones shown.</summary>
        public static bool CheckIsPreviousPage(int pageCount, int pageNo, int viewMode)
        {
            return CheckIsFirstPage(pageCount, pageNo, viewMode);
        }

        /// <summary>True when there is no page after the ones shown.</summary>
        public static bool CheckIsNextPage(int pageCount, int pageNo, int viewMode)
        {
            return CalPageNosByViewMode(pageCount, pageNo, viewMode).ContainsValue(pageCount);
        }

        /// <summary>True when the last page is shown already.</summary>
        public static bool CheckIsLastPage(int pageCount, int pageNo, int viewMode)
        {
            return CheckIsNextPage(pageCount, pageNo, viewMode);
        }
    }
}
