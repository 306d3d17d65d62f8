/*
 * Edits a zoom factor through a combo box whose preset labels pair by index with the numbers in
 * widthsList. Reading Zoom parses the text and writes the result back through the setter, which
 * shows a preset label when the value matches a preset and plain numeric text otherwise. Pressing
 * Enter or picking a list item raises ZoomChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;




using FastReport.Utils;




class ZoomComboBox : ComboBox
{
    private float value;
    /// <summary>
    /// Parallel to the labels added in the constructor: widthsList[i] is the factor for
    /// EntryList[i].
    /// </summary>
    float[] widthsList;

    public event EventHandler ZoomChanged;


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ObjectCollection EntryList
    {
        get { return base.Items; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Single Zoom
    {
        get
        {
            String text = this.Text;

            // Text starting with this looked-up string gets another looked-up string in front of
            // it before parsing.
            if (text.StartsWith(ResourceStrings.LookupString(3309)))
                text = ResourceStrings.LookupString(3311) + text;

            Single result = String.IsNullOrEmpty(text) ? 0f : Converter.StringToFloat(text);
            // Assigning back rewrites the text in canonical form, so typed 2 shows as its preset
            // label.
            Zoom = result;
            return result;
        }
        set
        {

            Int32 i;
            this.value = value;

            for (i = 0; i < widthsList.Length; i++)
            {
                // The tolerance absorbs float error; a value of 2 matches index 4 and shows
                // EntryList[4].
                if (System.Math.Abs(widthsList[i] - value) < 0.0001f)
                {
                    this.Text = (String)EntryList[i];
                    // -1 marks a match; without one the loop leaves i equal to widthsList.Length.
                    i = -1;
                    break;
                }
            }

          
               
           
            if (i != -1)
            {
                // 1.25 matches no preset and is shown as its number via DecreasePrecision with 3.
                this.Text = Converter.DecreasePrecision(this.value, 3).ToString();
            }
        }
    }



    public ZoomComboBox()
    {
        widthsList = new float[] { 0.25f, 0.5f, 1f, 1.5f, 2f, 3f, 4f, 6f };

        EntryList.AddRange(new object[] { ResourceStrings.LookupString(3305), 
                                           ResourceStrings.LookupString(3302), 
                                           ResourceStrings.LookupString(3298), 
                                           ResourceStrings.LookupString(3356), 
                                           ResourceStrings.LookupString(3352), 
                                           ResourceStrings.LookupString(3354), 
                                           ResourceStrings.LookupString(3348), 
                                           ResourceStrings.LookupString(3350) });
    }

    private void OnChangeInvoke()
    {


        if (ZoomChanged != null)
            ZoomChanged(this, EventArgs.Empty);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Enter:
                // Reading Zoom parses and normalizes the typed text before listeners are told.
                Single newVal = Zoom;
                OnChangeInvoke();
                break;
        }
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);

        OnChangeInvoke();
    }
}
