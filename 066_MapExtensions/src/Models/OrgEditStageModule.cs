/*
 * Converts a stage module and its items from StageModuleInfo into an editable model and back. The
 * constructor swaps a blank caption for the localized "unnamed" text and wraps each item in an
 * OrgEditStageModuleItem. ToStageModuleInfo rebuilds the item list and decides from each item's
 * parameter text whether it is a wildcard mask.
 */
using System.Linq;
using AutoGRAPH.Extensions;
using static AutoGRAPH.Extensions.Localizer;

namespace Map.Extensions.Models {
	public class OrgEditStageModule: OrgEditStageBase {
		public OrgEditStageModuleItem[] Items { get; set; }

		/// <summary>
		/// Only serializers may call this. Because error is true, any direct call in code fails to
		/// compile.
		/// </summary>
		[System.Obsolete("ONLY FOR DESERIALIZE", error: true)]
		public OrgEditStageModule() { }
		public OrgEditStageModule(StageModuleInfo smi) {
			this.ID = smi.ID;
			this.Name = smi.Name;
			this.Caption = string.IsNullOrWhiteSpace(smi.Caption) ? Common.Unnamed : smi.Caption;
			this.Image = smi.Image;
			// A null item list becomes an empty array, so Items is never null after this
			// constructor.
			this.Items = smi.Items?.Select(it=>new OrgEditStageModuleItem((it))).ToArray() ?? new OrgEditStageModuleItem[0];
		}

		/// <summary>
		/// Item captions that are null fall back to Common.Unnamed, but the module caption is
		/// passed unchanged. A null Items array leaves Items null in the result.
		/// </summary>
		public StageModuleInfo ToStageModuleInfo() {
			return new StageModuleInfo(ID, Name, Image, Caption
				) {
				Items = Items?.Select(p => new StageModuleInfo(p.ID, p.Name, p.Image, p.Caption ?? Common.Unnamed) {
					Type = (ZennoDor.Modules.StagesViewer.ParametersFilter)p.Type,
					Parameter = p.Parameter,
					IsMask = !string.IsNullOrEmpty(p.Parameter) && (p.Parameter.Contains("*") || p.Parameter.Contains("?"))
				}).ToArray()
			};
		}
	}
}
