/*
 * Builds a file name from a folder and the current time, collects a list of fields for the zsl
 * stage and passes them to a final call with the AGListFields type handle. The control's Dispose
 * also releases zud.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZennoDor;
using GarraTix;

namespace ZennoDor.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void zxk()
        {
            // Returns before any file name or field list is built when zsl or its stage is
            // missing.
            if (zsl?.stage == null) return;

            string fileName;

            List<AGListFields> fields;

            {
                string folder = A.bwq.arsv();
                DateTime now = A.ewd.axzq();
                fileName = A.nbt.bpjb(folder, A.heu.bcxy(A.dsn.avpu(ref now, A.ac.ulg(196414)), A.ac.ulg(196453)));
                fields = A.hzf.beoy();
            }

            DataArrays dataArrays = A.igp.bfem();

            OnlineInfo onlineInfo = A.eas.awha(A.rhu.bytj(zru), dataArrays);

            A.btc.arlh(A.rhu.bytj(zru), fields, DevPrmsType.DataFilter, dataArrays, zsl);

            A.fcb.ayme(fields, A.ngr.bpsv(typeof(GarraTix.AGListFields).TypeHandle), fileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // zud is disposed only on an explicit dispose, and before the base class.
                if (zud != null)
                    zud.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
