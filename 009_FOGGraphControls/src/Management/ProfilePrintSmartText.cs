/*
 * Holds a name, a description and a delegate that turns a longitudinal section into a string;
 * layout text elements bearing that name show the string during batch export.
 */
using System;
using FOG.Interfaces;

namespace FOG.GraphControls.Management
{
	internal class ProfilePrintSmartText
	{
		public ProfilePrintSmartText(string name, string description, GetSmartString action)
		{
			SmartElementName = name;
			Description = description;
			Action = action;
		}

		public string SmartElementName { get; private set; }
		public string Description { get; private set; }
		public GetSmartString Action { get; set; }

		public delegate string GetSmartString(IFogLongitudinalSection section);
	}
}
