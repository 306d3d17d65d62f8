// The map conversion's completion handler (in no file), written after the address-base conversion's one
// (bw_RunWorkerCompleted) and the inputs btnConvert_Click turns off: the worker is cleared so a new run may start,
// the inputs come back (the graph type with the graph option, the key with its save type) and the progress hides.
using System.ComponentModel;

namespace JallaDex.UI
{
    public partial class ConvertVectorMapForm
    {
        private void mapWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mapWorker = null;
            btnConvert.Enabled = true;
            txtInMap.Enabled = true;
            rgSaveType.Enabled = true;
            chbCreateGraph.Enabled = true;
            lvGraphType.Enabled = chbCreateGraph.Checked;
            lvProjectionSys.Enabled = true;
            chbStandartMap.Enabled = true;
            radioGroup1_SelectedIndexChanged();
            progressPanel1.Visible = false;
        }
    }
}
