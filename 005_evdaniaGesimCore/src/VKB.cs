/*
 * Passes the inflow through each upstream storage unit in turn and changes vars.Q, vars.B and the
 * unit's stored concentrations in place.
 */
using System;

namespace evdania.Gesim.Core
{
  class VKB
  {
    public static void Calc(Vars vars)
    {
      double[] f = new double[6];

      for (int i = 0; i < vars.NVORKB; i++)
      {
        // Storage volume relative to Q/24: VVORKB 200 with Q 2400 gives qvkrel 2.
        double qvkrel = vars.VVORKB[i] / (vars.Q / 24.0);
        // Below 0.5, factors 2 to 4 are zero; otherwise they are fixed at 0.1, 0.11 and 0.1.
        if (qvkrel < 0.5)
        {
          f[2] = 0.0; f[3] = 0.0; f[4] = 0.0;
        }
        else
        {
          f[2] = 0.1; f[3] = 0.11; f[4] = 0.1;
        }

        // Rises linearly and is capped: qvkrel 2 gives 0.32, while qvkrel 3 would give 0.39 and is
        // held at 0.33; f[5] doubles both the slope and the cap.
        f[0] = Math.Min(0.18 + 0.07 * qvkrel, 0.33);
        f[1] = Math.Min(0.18 + 0.07 * qvkrel, 0.33);
        f[5] = Math.Min(0.36 + 0.14 * qvkrel, 0.64);

        for (int j = 0; j < 6; j++)
        {
          vars.B[j] = vars.B[j] * (1.0 - f[j]);
        }
        for (int j = 0; j < 6; j++)
        {
          // Mixes the stored content with the reduced load over DT, and the new concentration then
          // sets the load B.
          vars.CVORKB[j, i] = (vars.VVORKB[i] * vars.CVORKB[j, i] + vars.B[j] * vars.DT) / (vars.VVORKB[i] + vars.Q * vars.DT);
          vars.B[j] = vars.CVORKB[j, i] * vars.Q;
          vars.BUE[j] = 0.0;
        }
        vars.QUE = 0.0;
        // Flow above QVORKB*1440 overflows; loads split by flow share and add, times DT, to BUEB
        // and QUEB.
        if (vars.Q > vars.QVORKB[i] * 1440)
        {
          vars.QUE = vars.Q - vars.QVORKB[i] * 1440;
          vars.Q = vars.QVORKB[i] * 1440;
          for (int j = 0; j < 6; j++)
          {
            vars.BUE[j] = vars.QUE * vars.B[j] / (vars.Q + vars.QUE);
            vars.B[j] = vars.B[j] - vars.BUE[j];
            vars.BUEB[j, 0] = vars.BUEB[j, 0] + vars.BUE[j] * vars.DT;
          }
          vars.QUEB[0] = vars.QUEB[0] + vars.QUE * vars.DT;
        }
      }
    }
  }
}
