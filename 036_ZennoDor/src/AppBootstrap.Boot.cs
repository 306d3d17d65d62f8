using System.Runtime.CompilerServices;
using System.Threading.Tasks;

internal static partial class AppBootstrap
{
    // The scheme's reset before another is opened (OpenScheme): its body is the state machine SchemeResetStateMachine
    // (AppBootstrap.Closures.cs); this starts it, as 037's ShutdownModulesAsync stands at the same place.
    private static Task StartAsyncOperation()
    {
        var stateMachine = new SchemeResetStateMachine { Builder = AsyncTaskMethodBuilder.Create(), State = -1 };
        stateMachine.Builder.Start(ref stateMachine);
        return stateMachine.Builder.Task;
    }

    // The program's state the constructor and the modules' sheets read (037 keeps it on its main window and display
    // settings).
    internal static readonly ProgramState AppState = new ProgramState();

    internal sealed class ProgramState
    {
        // the notice that the plug-ins changed and the program must restart, cleared when a plug-in is removed
        internal object CommonPlugins;

        internal void UpdatePLuginsAfterRemove() => CommonPlugins = null;

        // the device types' small images (037's ImgStore16)
        internal DevExpress.Utils.ImageCollection DeviceImages => AppSettings == null ? null
            : GarraTix.UI.Extenders.GraphicsExtenders.ToDEImageCollection(AppSettings.GetModuleImages(GarraTix.ElementType.Device)[0]);
    }
}
