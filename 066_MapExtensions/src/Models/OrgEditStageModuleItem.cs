/*
 * Editable form of one stage module item. It copies identity, caption, image, filter type and
 * parameter from a StageModuleInfo, and replaces a blank caption with the localized "unnamed"
 * text.
 */
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;

namespace Map.Extensions.Models {
	public class OrgEditStageModuleItem : OrgEditStageBase {
		public int Type { get; set; }
		public string Parameter { get; set; }

		[System.Obsolete("ONLY FOR DESERIALIZE", error:true)]
		public OrgEditStageModuleItem() { }

		public OrgEditStageModuleItem(StageModuleInfo smi) {
			this.ID = smi.ID;
			// The filter enum is stored as an int. OrgEditStageModule.ToStageModuleInfo casts it
			// back to ParametersFilter.
			this.Type = (int)smi.Type;
			this.Name = smi.Name;
			this.Caption = string.IsNullOrWhiteSpace(smi.Caption) ? Common.Unnamed : smi.Caption;
			this.Image = smi.Image;
			this.Parameter = smi.Parameter;
		}
	}
}
