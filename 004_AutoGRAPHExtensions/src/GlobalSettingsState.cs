/*
 * An int-backed enum of four states, numbered 0 (Init) to 3 (Failed).
 */
namespace AutoGRAPH.Extensions {
    public enum GlobalSettingsState : int {
        Init,
        Loading,
        Ready,
        Failed,
    }
}
