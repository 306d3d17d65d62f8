/*
 * Wraps an InspectedObject for editing: the constructor copies its name and description and wraps
 * each parameter in a ParameterViewModel, and ToInspectedObject builds a new object from the
 * current values.
 */
using System.Linq;
using System.ComponentModel;

using GarraTix;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards {
    public class InspectedObjectViewModel {
        private string _Name;
        public string Name { get { return _Name; } set { _Name = value; } }

        private string _Description;
        public string Description { get { return _Description; } set { _Description = value; } }

        /// <summary>
        /// Created here so both constructors start from an empty, non-null list.
        /// </summary>
        private BindingList<ParameterViewModel> _Parameters = new BindingList<ParameterViewModel>();
        public BindingList<ParameterViewModel> Parameters { get { return _Parameters; } set { _Parameters = value; } }

        public InspectedObjectViewModel() { }

        public InspectedObjectViewModel(InspectedObject inspectedObject) {
            Name = inspectedObject.Name;
            var parameters = inspectedObject.Parameters;
            // Requires inspectedObject and its Parameters array to be non-null; parameter order is
            // kept.
            for (var i = 0; i < parameters.Length; i ++) {
                var param = new ParameterViewModel(parameters[i]);
                Parameters.Add(param);
            }

            Description = inspectedObject.Description;
        }

        public InspectedObject ToInspectedObject() {
            var inspectedObject = new InspectedObject {
                Name = Name,
                Description = Description
            };
            // Each parameter view model is converted back in list order.
            inspectedObject.Parameters = Parameters.Select(p => p.ToTechControlParameter()).ToArray();
            return inspectedObject;
        }
    }
}
