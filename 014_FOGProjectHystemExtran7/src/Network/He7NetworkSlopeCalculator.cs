/*
 * Reports pipe slope in percent, rounded to three decimals; a precise value of 1.23456 becomes
 * 1.235.
 */
using FOG.Project.Network;

using System;

namespace FOG.Project.HystemExtran7.Network
{
	public sealed class He7NetworkSlopeCalculator : FogNetworkSlopeCalculator
	{
		public override double CalculateSlopeInFormattedUnits(double fromLevel, double toLevel, double length)
		{
			return Math.Round(CalculateSlopePreciseInPercent(fromLevel, toLevel, length), 3);
		}
	}
}
