/*
 * Lets the user edit a document's field zones on a cloned document and temporary copies of its
 * page images. Changes are written back only when the editor dialog returns Yes. In that case each
 * field's setting is copied onto the original, and the original is saved as XML. Temporary copies
 * are deleted afterwards in every outcome.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using PrisaTix.ExternalIndustryLib;
using PrisaTix.DocTypeMC;
using PrisaTix.Documentlib;
using PrisaTix.SystemAdminUserCtrl;

namespace PrisaTix.CommonSaveDocumentUserCtrlLib.Functions
{
    public class IndexZoomCls
    {
        public static void Process(PrisaTix.XmlDocTypeExternal.XmlTypeDocument documentInfo)
        {
            List<string> pagepath = new List<string>(); 
            ZoomAreaMCFrm ZoomAreaFrmEx = null;
            try
            {
                ZoomAreaFrmEx = new ZoomAreaMCFrm();
                PrisaTix.XmlDocTypeExternal.XmlTypeDocument tempdoc = new PrisaTix.XmlDocTypeExternal.XmlTypeDocument();
                tempdoc.Clone(documentInfo);
                for (int i = 0; i < tempdoc.PageCount; i++)
                {
                    string oldpath=tempdoc.Pages[i].ImagePath;
                    // GetTempFileName creates an empty file to reserve a unique name, and deleting
                    // it frees that name. For example, tmp5.tmp plus page1.tif gives
                    // tmp5.tmppage1.tif.
                    string guidPath = System.IO.Path.GetTempFileName();
                    System.IO.File.Delete(guidPath);
                    string newpagepth = guidPath + System.IO.Path.GetFileName(oldpath);
                    System.IO.File.Copy(oldpath, newpagepth,true);
                    // A path is added only after its copy succeeds, so the finally block deletes
                    // only files that exist.
                    pagepath.Add(newpagepth);
                }
                ZoomAreaFrmEx.InitDocument(tempdoc, CommonPath.GetDocumentInfoPath(tempdoc.DocLocation), pagepath,0);
                if (ZoomAreaFrmEx.ShowDialog() == DialogResult.Yes)
                {
                    // Fields are matched by position, so the clone must keep the original's field
                    // order and count.
                    for (int i = 0; i < tempdoc.Fields.Count; i++)
                    {
                        documentInfo.Fields.ItemByIndex(i).FieldSetting.Clone(tempdoc.Fields.ItemByIndex(i).FieldSetting);
                    }
                    // Saved to the same document info path that the editor was given.
                    documentInfo.OutPutToXml(CommonPath.GetDocumentInfoPath(documentInfo.DocLocation));
                }
            }
            catch (System.Exception ex)
            {
                // The user learns that the zone edit was not kept.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs on success, cancel or failure, so temporary copies never outlive the call.
                // The editor is released first, so that it no longer holds the copies.
                if (ZoomAreaFrmEx != null)
                {
                    ZoomAreaFrmEx.Dispose();
                }
                foreach (var item1 in pagepath)
                {
                    System.IO.File.Delete(item1);
                }
            }
        }

      
    }
}
