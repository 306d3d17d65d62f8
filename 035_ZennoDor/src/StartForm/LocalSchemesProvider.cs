using System;
using System.Collections.ObjectModel;
using RAS;

namespace ZennoDor.StartForm
{
    /// <summary>
    /// Read-only view of the local schemes and the pelrimex of recently used schemes, taken once when
    /// the object is built.
    /// </summary>
    public class LocalSchemesProvider
    {
        private readonly ReadOnlyCollection<AGScheme> _schemes;
        private readonly ReadOnlyCollection<Guid> _recentlyUsed;

        public LocalSchemesProvider()
        {
            _schemes = new ReadOnlyCollection<AGScheme>(ARepository.New.Schemes);
            _recentlyUsed = new ReadOnlyCollection<Guid>(ARepository.Settings._recentlyUsedSchemes);
        }

        public ReadOnlyCollection<AGScheme> Schemes => _schemes;
        public ReadOnlyCollection<Guid> RecentlyUsedSchemesPelrimex => _recentlyUsed;

        /// <summary>
        /// Writes the repository's scheme list to storage.
        /// </summary>
        public void Update() => AFiles.SaveSchemes(ARepository.New);
    }
}
