/*
 * Declares a parameterless delegate, ChangeSystemName, that returns nothing.
 */
using System.Windows.Forms;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.CommonSaveDocumentUserCtrlLib.Functions;
using PrisaTix.SystemAdminUserCtrl;


namespace PrisaTix.CommonSaveDocumentUserCtrlLib
{
    public delegate void ChangeSystemName();
}
