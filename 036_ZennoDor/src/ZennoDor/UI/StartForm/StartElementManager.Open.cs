namespace ZennoDor.UI.StartForm;

public partial class StartElementManager
{
    /// <summary>
    /// Shows the element; the one shown before goes into the history (Back and Home return to it). With transition
    /// the change slides forward, as Back slides backward.
    /// </summary>
    public void Open(StartElementBase element, bool transition)
    {
        void Change() => RunInUpdate(() =>
        {
            if (currentElement is not null)
            {
                ReleaseCurrentElement();
                history.Push(currentElement);
            }

            ShowElement(element);
            UpdateHeader();
        });

        if (transition)
            RunTransition(false, Change);
        else
            Change();
    }
}
