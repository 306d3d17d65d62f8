/*
 * Lists the available virtual properties by name, reads their string values for one node Guid
 * under given global settings, and splits a PropColumnItem array into a SplitPropsResult.
 */
using DBLayer;
using System;
using System.Collections.Generic;
namespace AutoGRAPH.Extensions {
    public interface IVirtualPropBuilder {
        Dictionary<string, VirtualProperty> GetAvailableProperties();
        Dictionary<string, string> GetPropertyValues(IGlobalSettings settings, Guid nodeUID, string[] propNames);
        SplitPropsResult SplitProps(PropColumnItem[] from);
    }
}
