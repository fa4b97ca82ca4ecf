/*
 * After the base save runs, pairs each level field with its status field and, for every
 * group-edited object that changed either field of a pair but holds no level value, sets that
 * status to false.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.HystemExtran7.Objects.Manhole
{
	internal class He7ManholeGroupEditing : FogObjectGroupEditing
	{
		public override void OnSaving(IFogElementGroupEditing groupDescription)
		{
			base.OnSaving(groupDescription);
			IFogElement element = base.Structure[base.GroupName];
			Dictionary<string, string> levelStatusFields = new Dictionary<string, string>()
			{
				{ "SurfaceLevel", "SurfaceLevelStatus" },
				{ "TopLevel", "TopStatus" },
				{ "BottomLevel", "BottomStatus" }
			};
			foreach (KeyValuePair<string, string> keyValuePair in levelStatusFields)
			{
				int levelIndex = element.Fields.FindESRIIndex(keyValuePair.Key);
				int statusIndex = element.Fields.FindESRIIndex(keyValuePair.Value);
				foreach (IFogGroupEditedObject @object in groupDescription.Objects)
				{
					// Objects that changed neither field of the pair are left alone; a missing
					// level key and a null level value both count as empty.
					if (!@object.ChangedFields.Contains(levelIndex) && !@object.ChangedFields.Contains(statusIndex))
					{
						continue;
					}
					object levelValue = null;
					@object.Values.TryGetValue(levelIndex, out levelValue);
					if (levelValue != null)
					{
						continue;
					}
					@object.Values[statusIndex] = false;
				}
			}
		}
	}
}
