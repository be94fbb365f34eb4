using PrisaTix.DocTypeMC;
using PrisaTix.XmlDocTypeExternal;

namespace PrisaTix.SystemFunctionLib
{
    /// <summary>Raised with the command code of a clicked menu item or button.</summary>
    public delegate void UserMenuOPEventHanlder(MenuOPTypeEnum menuType);

    /// <summary>Callback with no arguments and no result.</summary>
    public delegate void VoidEventHandler();

    /// <summary>Progress of an upload: the 1-based document number and its name.</summary>
    public delegate void UploadDocumentProgress(int value, string docNo);

    public delegate void DocTypChanged(DocType docType);

    /// <summary>The document shown now (null when there is none), the count and its 1-based number.</summary>
    public delegate void DocumentChanged(XmlTypeDocument doc, int totalCount, int docNo);

    public delegate void DocPageChanged(XmlTypeDocument doc, int pageNo);

    /// <summary>Asks for the text in a zone of a page, in image pixels; ocrLan is an enOCRLanguage.</summary>
    public delegate void StartDrawOcr(int pageNo, int ocrLan, int left, int top, int width, int height);

    public delegate void EndDrawOcr(string ocrResult);

    public delegate void PopupMenuOCR(int pageNo, int ocrLan, int left, int top, int width, int height, string fielName);

    public delegate void ZoonChanged(int pageNo, int left, int top, int width, int height);

    public delegate void PageSelectedEndChanged();

    public delegate void RefreshDocument();
}
