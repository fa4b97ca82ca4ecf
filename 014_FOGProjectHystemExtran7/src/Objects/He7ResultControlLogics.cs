/*
 * Uses zero as the result start time and, on every time-step update, writes zero into each control
 * that has a result code.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Project.HystemExtran7;

// ReSharper disable once CheckNamespace
namespace FOG.Project.HystemExtran7.Objects
{
	internal class He7ResultControlLogics : FOGHystemExtranResultControlLogics
	{
		protected override long GetResultStartTume()
		{
			return 0;
		}

		protected override void UpdateResultValues(long currentTimeStep)
		{
			// One zero entry per distinct result code; controls sharing a code read the same
			// entry.
			var resultValuesByCode = new Dictionary<int,float>();
			foreach (int resultCode in m_resultCodesByControl.Values)
			{
				resultValuesByCode[resultCode] = 0;
			}
			foreach (KeyValuePair<Control, int> resultCodeByControl in m_resultCodesByControl)
			{
				SetControlValue(resultCodeByControl.Key, resultValuesByCode[resultCodeByControl.Value]);
			}
		}
	}
}
