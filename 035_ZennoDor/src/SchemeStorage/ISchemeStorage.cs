/*
 * Keeps schemes by Guid: lists them, checks whether one exists, loads an opening result, saves an
 * opening result or a desktop store, and removes one. It also provides server information.
 */
using System;
using System.Collections.Generic;
using ZennoDor.SchemeStorage.ServerInfoProvider;

namespace ZennoDor.SchemeStorage
{
    public interface ISchemeStorage : IServerInfoProvider
    {
        IEnumerable<AGScheme> GetSchemes();

        bool Exists(Guid schemeId);

        SchemeOpeningResult Load(Guid schemeId);

        bool Save(Guid schemeId, SchemeOpeningResult schemeResult);

        bool Save(Guid schemeId, DesktopStore desktopStore);

        bool Remove(Guid schemeId);
    }
}
