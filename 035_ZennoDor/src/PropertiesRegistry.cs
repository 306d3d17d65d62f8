using System;
using GarraTix;

namespace ZennoDor
{
    //delegates
    internal delegate void GetPropsDelegate(ElementType element /*level */, 
                                          Guid guid /*guid */, 
                                          ElementType setupMode /*mode*/,
                                          bool allInheritedProps, /* полный список унаследованных свойств */
                                          RegistryProperty[] props /*array of properties or null*/,
                                          DateTime dt);
    /// <summary>
    /// Returns object because the type of the result depends on the settings type asked for.
    /// </summary>
    internal delegate object GetMySettingsDelegate(SettingsType type /*type*/,
                                         ElementType element /*parent level */,
                                        Guid guid /*guid*/,
                                          InheritType inherit/*inheritance rule*/,
                                          InstalledModule iModule,
                                          ElementType setupMode /* mode */
                                          );
}
