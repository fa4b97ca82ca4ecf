/*
 * Concrete network path types: a path holds lists of manholes and pipes, and each manhole, pipe or
 * structure carries an IFogRow. Manholes and pipes extend the base network types and start with an
 * empty structure array.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using ProjectDLL.Simulation.Runnable;
using FOG.Project.Query;
using FOG.Utilities;
using FOG.Common;
using FOG.Project.Query.Catalog;
using ProjectDLL.FogException;
using ProjectDLL.Simulation;

namespace FOG.Project.Network
{
	internal sealed class FOGNetworkPath : IFogNetworkPath
	{
		#region Constructors
		/// <summary>
		/// Both lists start empty and cannot be replaced, only filled through the returned lists.
		/// </summary>
		public FOGNetworkPath()
		{
			Manholes = new List<IFogNetworkPathManhole>();
			Pipes = new List<IFogNetworkPathPipe>();
		}
		#endregion

		#region Properties

		public IList<IFogNetworkPathManhole> Manholes
		{
			get;
			private set;
		}
		public IList<IFogNetworkPathPipe> Pipes
		{
			get;
			private set;
		}
		#endregion
	}

	internal sealed class FOGBaseNetworkPathManhole : NetworkManhole, IFogNetworkPathManhole
	{
		#region Constructors
		public FOGBaseNetworkPathManhole(string id, int oid)
			: base(id, oid)
		{
			Structures = new FOGNetworkPathStructureArray();
		}
		#endregion

		#region IFogNetworkPathManhole Members

		public IFogNetworkPathStructureArray Structures
		{
			get;
			private set;
		}

		/// <summary>
		/// Null until a caller assigns it.
		/// </summary>
		public IFogRow Row
		{
			get;
			set;
		}

		#endregion
	}

	internal sealed class FOGBaseNetworkPathPipe : NetworkPipe, IFogNetworkPathPipe
	{
		#region Constructors
		public FOGBaseNetworkPathPipe(string id, int oid, string fromManholeId, string toManholeId)
			: base(id, oid, fromManholeId, toManholeId)
		{
			Structures = new FOGNetworkPathStructureArray();
		}
		#endregion

		#region IFogNetworkPathPipe Members

		public IFogNetworkPathStructureArray Structures
		{
			get;
			private set;
		}

		public IFogRow Row
		{
			get;
			set;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Swaps the from and to manhole ids so the pipe runs in the opposite direction; calling it
		/// twice restores the original.
		/// </summary>
		public void InvertOrientation()
		{
			string tmp = FromManholeID;
			this.FromManholeID = ToManholeID;
			this.ToManholeID = tmp;
		}

		#endregion
	}

	internal sealed class FOGBaseNetworkPathStructure : IFogNetworkPathStructure
	{
		#region Constructors
		/// <summary>
		/// Row is not set here and stays null until assigned.
		/// </summary>
		public FOGBaseNetworkPathStructure(string id, int oid, string structureType)
		{
			this.ID = id;
			this.OID = oid;
			this.Type = structureType;
		}
		#endregion

		#region IFogNetworkPathStructure Members

		public string ID
		{
			get;
			set;
		}

		public int OID
		{
			get;
			set;
		}

		public string Type
		{
			get;
			set;
		}

		public IFogRow Row
		{
			get;
			set;
		}

		#endregion
	}
}
