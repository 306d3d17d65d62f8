/*
 * Holds the module settings passed to a handler thread.
 */
namespace SelriMex {
    internal sealed class HandlerThreadPrms {
        public ModComSettings modComSettings;
        public HandlerThreadPrms(ModComSettings modComSettings) {
            this.modComSettings = modComSettings;
        }
    }

}
