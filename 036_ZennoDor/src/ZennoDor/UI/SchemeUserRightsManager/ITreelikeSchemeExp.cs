using System;

namespace ZennoDor.UI.SchemeUserRightsManager;

/// <summary>A row of the rights panel's scheme tree: a scheme or one of its sections.</summary>
internal interface ITreelikeSchemeExp : ITreelikeScheme
{
}
