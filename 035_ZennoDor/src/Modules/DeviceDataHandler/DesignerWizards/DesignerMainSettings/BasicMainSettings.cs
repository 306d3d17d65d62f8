/*
 * Base designer settings that, by default, report no parameter in use and do nothing after a
 * paste; a helper maps a copied parameter's Guid to a current one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
	{
	public class BasicMainSettings
		{
		private byte fake;
		public byte Fake
			{
			get
				{
				return fake;
				}
			set
				{
				fake = value;
				}
			}

		public BasicMainSettings ()
			{
			}

		public virtual bool IsUsedParam (Guid guid)
			{
			return false;
			}

		public virtual void UpdateGuidsAfterPaste (List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
			{
			}

		/// <summary>
		/// Returns Guid.Empty if oldGuid is not in copyParamsList or no current parameter shares
		/// its ParamField; with several matches, the first in list order wins.
		/// </summary>
		protected static Guid FindGuidForUpdate (Guid oldGuid, List<DesignerParamExpression> copyParamsList, List<DesignerParamExpression> currentParamsList)
			{
            Guid ElementGuid = Guid.Empty;
			DesignerParamExpression foundCopyParam = copyParamsList.FirstOrDefault (a => a.ParamGuid == oldGuid);
			if (foundCopyParam == null)
				{
				ElementGuid = Guid.Empty;
				}
			else
				{
				// Matches on ParamField rather than Guid, linking the copy to the current
				// parameter for the same field.
				DesignerParamExpression foundCurrentParam = currentParamsList.FirstOrDefault (a => a.ParamField == foundCopyParam.ParamField);
				if (foundCurrentParam != null)
					{
					ElementGuid = foundCurrentParam.ParamGuid;
					}
				}
			return ElementGuid;
			}
		}
	}
