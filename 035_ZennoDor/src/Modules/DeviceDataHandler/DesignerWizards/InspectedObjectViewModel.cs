/*
 * Wraps an InspectedObject in an editable form for the designer wizards. The converting
 * constructor copies its name, description and each technical control parameter into
 * ParameterViewModel items. ToInspectedObject builds a new object from the current values, so
 * edits made through the properties reach a model object only when it is called.
 */
using System.ComponentModel;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class InspectedObjectViewModel
    {
        private string name;

        private string description;

        /// <summary>
        /// Starts as an empty list, so a view model made with the parameterless constructor can be
        /// edited or converted without setting Parameters first; BindingList raises ListChanged
        /// events that bound controls use to follow additions and removals.
        /// </summary>
        private BindingList<ParameterViewModel> parameters = new BindingList<ParameterViewModel>();

        public InspectedObjectViewModel()
        {
        }

        public InspectedObjectViewModel(InspectedObject inspectedObject)
        {
            this.Name = inspectedObject.Name;
            this.Description = inspectedObject.Description;
            // Source order is kept here and by the Select in ToInspectedObject, so a round trip
            // returns the parameters in the same sequence.
            foreach (var item in inspectedObject.TechControlParameters())
            {
                var parameterViewModel = new ParameterViewModel(item);
                this.Parameters.Add(parameterViewModel);
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public BindingList<ParameterViewModel> Parameters
        {
            get
            {
                return parameters;
            }

            set
            {
                parameters = value;
            }
        }

        public InspectedObject ToInspectedObject()
        {
            // Builds a fresh object instead of reusing the one given to the constructor; each
            // parameter goes back through ParameterViewModel.ToTechControlParameter, and a null
            // Parameters list makes Select throw.
            var inspectedObject = InspectedObject.NewNullObject();
            inspectedObject.Name = this.Name;
            inspectedObject.Description = this.Description;
            inspectedObject.AddTechControlParameters(this.Parameters.Select(item => item.ToTechControlParameter()).ToArray());
            return inspectedObject;
        }
    }
}
