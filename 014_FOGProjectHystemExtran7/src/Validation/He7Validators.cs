/*
 * Builds the project's catalogue of validation checks. The constructor calls one adder per topic.
 * Each adder wraps validators in validation definitions and registers the resulting list under a
 * group title in the inherited m_validations collection. Depending on their constructors,
 * validators receive either the project or its structure, and most are given a LayerName taken
 * from the resources. Shared state is inherited from FogValidators, apart from one field that
 * keeps the inactive-network definition so its warning switch can be read after construction.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Validation.InactiveNetworkElements;
using FOG.Project.HystemExtran7.Validation.Inlet;
using FOG.Project.HystemExtran7.Validation.InsideBuildings;
using FOG.Project.HystemExtran7.Validation.Manholes;
using FOG.Project.HystemExtran7.Validation.Manholes.Pipe;
using FOG.Project.HystemExtran7.Validation.Network;
using FOG.Project.HystemExtran7.Validation.OutsideModelBoundary;
using FOG.Project.HystemExtran7.Validation.Pipes;
using FOG.Project.HystemExtran7.Validation.RunoffSources;
using FOG.Project.HystemExtran7.Validation.SiteArea;
using FOG.Project.HystemExtran7.Validation.UniqueId;
using FOG.Project.HystemExtran7.Validation.Valve;
using FOG.Project.Validation;
using FOG.Project.Validation.Layers;
using FOG.Project.Validation.Network;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Validation
{
	/// <summary>
	/// Every group comes from the adders below. A new check therefore goes into an existing adder,
	/// or into a new adder called from the constructor before Load.
	/// </summary>
	internal sealed class He7Validators : FogValidators
	{
		/// <summary>
		/// Holds the single definition built in ElementsAssignedToInactiveNetworkElementsGroup.
		/// Keeping it here lets InactiveNetworkValidationOn read its warning flag directly instead
		/// of searching m_validations for it.
		/// </summary>
		private IFogValidationDefinition m_inaktiveNetworkElementsValidationDefinition;

		/// <summary>
		/// The base constructor runs before these calls. The adders therefore read m_project,
		/// Structure and m_appContext in whatever state FogValidators has left them.
		/// </summary>
		public He7Validators(IFogProject project) : base(project)
		{
			// Each of the eight adders makes exactly one m_validations.Add call, so the
			// constructor registers eight groups in all.
			AddPipeAndManholeLevelsGroup();
			AddNetworkGroup();
			AddCheckDuplicatesGroup();
			AddValveGroup();
			AddAreaGroup();
			AddIncomptibleConnectionGroup();
			ElementsAssignedToInactiveNetworkElementsGroup();
			AddFog2DValidationGroups();
			// Load comes after all eight adders. Any group added after this line would not yet be
			// registered when Load runs.
			Load();
		}
		#region Validation group adders

		/// <summary>
		/// Registers a single always-on object check on model area size. Unlike the other groups,
		/// its key is a literal string rather than a resource string.
		/// </summary>
		private void AddAreaGroup()
		{
			// The overload used here takes only the validator, with no title. Compare the network
			// group, where one call also passes a resource string as the first argument.
			List<IFogValidationDefinition> cgroupValidators =
				new List<IFogValidationDefinition>
				{
					FogValidationDefinition.ObjectOnlyAlwaysOn(new He7ModelAreaSizeValidator(m_project)),
				};

			m_validations.Add("Error checking areas", cgroupValidators);
		}

		/// <summary>
		/// Builds one group for 2D objects. It holds eight single-validator definitions with
		/// explicit ids, followed by two layer-only definitions that each bundle several
		/// validators.
		/// </summary>
		private void AddFog2DValidationGroups()
		{
			List<IFogValidationDefinition> cgroupValidators = new List<IFogValidationDefinition>();
			// Each explicit definition in this method sets IsConfigurable,
			// IsErrorLayerConstructionConfigurable and IsErrorLayerConstructionOn to false. A
			// further 2D check added here needs the same three initializers to behave like its
			// neighbours.
			cgroupValidators.Add(new FogValidationDefinition(
				"NoCouplingManhole",
				Resources.VALIDATOR_NO_COUPING_MANHOLE,
				new ManholeDoesNotExistOrIsNotCouplingValidator(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false });
			cgroupValidators.Add(new FogValidationDefinition(
				"No2DBuilding",
				Resources.VALIDATOR_2D_BUILDING_DOES_NOT_EXIST,
				new Building2DAssignedToBuildingMustExistValidator(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false });
			cgroupValidators.Add(new FogValidationDefinition(
				"PressureTightAndCoupling2D",
				Resources.VALIDATOR_MANHOLE_PRESSURE_TIGHT_AND_COUPLING,
				new Manhole2DValidator(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false });
			cgroupValidators.Add(new FogValidationDefinition(
				"InletSurfaceAreaCheck",
				Resources.VALIDATOR_INFLOW_CAPACITY_SURFACE_AREA,
				new InletValidator(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false });
			// In the four name-with-spaces definitions, the id string is also passed as the second
			// argument. The three definitions above pass a resource string in that place instead.
			cgroupValidators.Add(new FogValidationDefinition(
				"He7SiteAreaWith2DRunoffGenerationMustNotHaveNameWithSpaces",
				"He7SiteAreaWith2DRunoffGenerationMustNotHaveNameWithSpaces",
				new He7SiteAreaWith2DRunoffGenerationMustNotHaveNameWithSpaces(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false }
			);
			cgroupValidators.Add(new FogValidationDefinition(
				"He7NameMustNotContainSpacesValidator_2DBuildings",
				"He7NameMustNotContainSpacesValidator_2DBuildings",
				new He7NameMustNotContainSpacesValidatorBuildings2D(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false }
			);
			cgroupValidators.Add(new FogValidationDefinition(
				"He7NameMustNotContainSpacesValidator_Inlets",
				"He7NameMustNotContainSpacesValidator_Inlets",
				new He7NameMustNotContainSpacesValidatorInlets(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false }
			);
			cgroupValidators.Add(new FogValidationDefinition(
				"He7NameMustNotContainSpacesValidator_ControlSections",
				"He7NameMustNotContainSpacesValidator_ControlSections",
				new He7NameMustNotContainSpacesValidatorControlSections(m_project)) { IsConfigurable = false, IsErrorLayerConstructionConfigurable = false, IsErrorLayerConstructionOn = false }
			);
			// A single layer-only definition, titled with the outside-boundary resource, holds ten
			// validators. Unlike the object checks above, they are built on Structure rather than
			// m_project, and each is given its own LayerName resource.
			cgroupValidators.Add(
				FogValidationDefinition.LayerOnly(
					Resources.VALIDATION_OUTSIDE_BOUNDARY,
					new He7_2DCouplingManholeOutsideBoundaryArea(Structure) { LayerName = Resources.VALIDATION_LAYER_2D_COUPLING_MANHOLE_NOT_WITHIN_BOUNDARY },
					new He7_2DStreetInletOutsideModelBoundaryValidator(Structure){ LayerName = Resources.VALIDATION_LAYER_INLET_NOT_WITHIN_BOUNDARY },
					new He7_2D_2DBuildingOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_2D_BUILDINGS_NOT_WITHIN_BOUNDARY },
					new He7_2DBreaklinesOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_BREAKLINES_NOT_WITHIN_BOUNDARY },
					new He7_2DMeasuresOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_MEASURES_NOT_WITHIN_BOUNDARY },
					new He7_2DSpecialResolutionZoneOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_SPECIAL_RESOLUTION_ZONES_NOT_WITHIN_MODEL_BOUNDARY },
					new He7_2DHystemBuildingOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_BUILDINGS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY },
					new He7_2DHystemRoadOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_ROADS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY1 },
					new He7_2DHystemGreenOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_GREENS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY },
					new He7_2DHystemWaterOutsideModelBoundaryValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_WATERS_WITH_2D_RUNOFF_NOT_WITHIN_BOUNDARY1 })
				);

			// The second layer-only definition bundles two validators, one for coupling manholes
			// and one for inlets inside 2D buildings. Each has its own layer name.
			cgroupValidators.Add(
				FogValidationDefinition.LayerOnly(Resources.VALIDATION_INSIDE_BUILDINGS,
					new He7_2DCouplingManholeInsideBuildingValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_COUPLING_MANHOLE_WITHIN_2D_BUILDING },
					new He7_2DInletInsideBuildingValidator(Structure) { LayerName = Resources.VALIDATION_LAYER_INLET_WITHIN_2D_BUILDING }
					));

			// The 2D group is registered under a resource title, and both layer-only bundles
			// become part of it.
			m_validations.Add(Resources.ERROR_CHECKING_GROUP_2D_OBJECTS, cgroupValidators);
		}

		/// <summary>
		/// Groups the level checks that compare pipe inverts, bottoms and tops against manhole
		/// levels, plus checks for missing levels.
		/// </summary>
		private void AddPipeAndManholeLevelsGroup()
		{
			// One checker instance is shared by the six validators that take a StructureChecker.
			// These are both invert-step validators and both validators in each of the bottom and
			// top definitions. The level-change-2 check and the two missing-level checks receive
			// none.
			var structureChecker = new He7PipeHasStructureChecker();

            // A definition can hold more than one validator. The bottom and top definitions each
            // pair a pipe-side validator with a manhole-side validator under one id, and each of
            // the pair writes to its own error layer resource.
            var cgroupValidators = new List<IFogValidationDefinition>
            {
				new FogValidationDefinition(
				"PipeLevelChangeShowingManholes",
				Resources.VALIDATOR_PIPE_INVERT_STEP_UP,
				new HeValidatorPipeInvertLevelUpStep(m_project)
				{
					StructureChecker = structureChecker,
					LayerName = Resources.VALIDATOR_PIPE_INVERT_STEP_UP
				}),
				new FogValidationDefinition(
				"PipeLevelChangeShowingManholes",
				Resources.VALIDATOR_PIPE_INVERT_STEP_DOWN,
				new HeValidatorPipeInvertLevelDownStep(m_project)
				{
					StructureChecker = structureChecker,
					LayerName = Resources.VALIDATOR_PIPE_INVERT_STEP_DOWN
				}),
				FogValidationDefinition.LayerOnly(Resources.PIPE_INVERT_STEP_2_LAYER_NAME,
					new He7ValidatorPipeInvertLevelChange2(m_project)
					{
						LayerName = Resources.PIPE_INVERT_STEP_2_LAYER_NAME
					}),
				new FogValidationDefinition(
				"PipeBottomBelowManholeBottom",
				Resources.VALIDATOR_PIPE_BOTTOM_BELOW_MANHOLE_BOTTOM,
				new HEValidatorPipeBottomBelowManholeBottom(m_project)
				{
					StructureChecker = structureChecker,
					LayerName = Resources.ERROR_LAYER_PIPE_BOTTOM_BELOW_MANHOLE_BOTTOM
				},
				new HEValidatorManholeBottomAbovePipeBottom(m_project)
				{
					StructureChecker = structureChecker,
					LayerName = Resources.ERROR_LAYER_MANHOLE_BOTTOM_ABOVE_PIPE_BOTTOM
				}),
				
				new FogValidationDefinition(
				"PipeTopAboveManholeTopLevel",
				Resources.VALIDATOR_PIPE_TOP_ABOVE_MANHOLE_TOP_LEVEL,
				new HEValidatorPipeTopAboveManholeTop(m_project)
				{
					StructureChecker = structureChecker,
					LayerName = Resources.ERROR_LAYER_PIPE_TOP_ABOVE_MANHOLE_TOP_LEVEL
				},
				new HEValidatorManholeTopBelowPipeTop(m_project)
				{
					StructureChecker = structureChecker,
					LayerName = Resources.ERROR_LAYER_MANHOLE_TOP_BELOW_PIPE_TOP_LEVEL
				}),
				
				new FogValidationDefinition(
				"ManholesWithoutTopBottomLevels",
				Resources.VALIDATOR_MANHOLES_WITHOUT_TOP_BOTTOM_LEVELS,
				new He7ValidatorManholeWithoutTopBottomLevels(m_project)
				{
					LayerName = Resources.ERROR_LAYER_MANHOLES_WITHOUT_TOP_BOTTOM_LEVELS,
				}),
				new FogValidationDefinition(
				"PipesWithoutFromToLevels",
				Resources.VALIDATOR_PIPES_WITHOUT_FROM_TO_LEVELS,
				new HEValidatorPipeWithoutFromToLevels(m_project)
				{
					LayerName = Resources.ERROR_LAYER_PIPES_WITHOUT_FROM_TO_LEVELS,
				})
			};

            // The list is registered as one group, so all seven definitions share the
            // pipe/manhole-levels title.
            m_validations.Add(Resources.ERROR_CHECKING_GROUP_PIPE_MANHOLE_LEVELS, cgroupValidators);
		}
		/// <summary>
		/// Builds the network structure group. It mixes explicit definitions, always-on object
		/// checks and layer-only checks. Validators in the layer-only entries are built on
		/// m_project.Structure; the rest are built on m_project.
		/// </summary>
		private void AddNetworkGroup()
		{
			List<IFogValidationDefinition> cgroupValidators =
				new List<IFogValidationDefinition>
				{
					new FogValidationDefinition(
					"HEValidatorPipesWithUnspecifiedCrossSections",
					Resources.VALIDATOR_PIPES_WITH_UNSPECIFIED_CROSS_SECTIONS,
					new He7PipesWithUnspecifiedCrossSectionValidator(m_project)
					{
						LayerName = Resources.ERROR_LAYER_PIPES_WITH_UNSPECIFIED_CROSS_SECTIONS
					})
					{
						// The first three definitions turn IsObjectEditingWarningConfigurable off.
						// The pipes-missing-manholes definition further down turns it on and
						// switches its warning on. The remaining definitions keep
						// FogValidationDefinition's defaults.
						IsObjectEditingWarningConfigurable = false,
					},
					new FogValidationDefinition(
					"HEValidatorParallelPipes",
					Resources.VALIDATOR_PARALLEL_PIPES,
					new HEValidatorParallelPipes(m_project)
					{
						LayerName = Resources.ERROR_LAYER_PARALLEL_PIPES,
					})
					{
						IsObjectEditingWarningConfigurable = false,
					},
					new FogValidationDefinition(
					"HEValidatorPipesWithNoDimension",
					Resources.ERROR_LAYER_PIPES_WITH_NO_DIMENSION,
					new HEValidatorPipesWithNoDimension(m_project)
					{
						LayerName = Resources.ERROR_LAYER_PIPES_WITH_NO_DIMENSION,
					})
					{
						IsObjectEditingWarningConfigurable = false,
					},
					new FogValidationDefinition(
						"He7PipeHasTheSameManholeAsFromAndToValidator",
						Resources.VALIDATOR_PIPE_FROM_AND_TO_MANHOLES_ARE_EQUAL,
						new He7PipeHasTheSameManholeAsFromAndToValidator(m_project)
						{
							LayerName = Resources.ERROR_LAYER_PIPES_WITH_SAME_FROM_AND_TO_MANHOLES,
						}),
					FogValidationDefinition.ObjectOnlyAlwaysOn(
						Resources.VALIDATOR_PIPE_TYPE_CHANGE,
						new He7PipeTypeChangeValidator(m_project)),
					FogValidationDefinition.ObjectOnlyAlwaysOn(new He7SanitaryManholeGetsNotSanitaryPipeConnectedValidator(m_project)),
					FogValidationDefinition.ObjectOnlyAlwaysOn(new He7NotSanitaryPipeGetsConnectedToSanitaryManholeValidator(m_project)),
					FogValidationDefinition.ObjectOnlyAlwaysOn(
						new FogUniqueNameValidator(m_project)),
					FogValidationDefinition.LayerOnly(
						Resources.VALIDATOR_SUBNETWORKS,
						new FogNetworkSubnetworksValidator(m_project.Structure)
						{
							LayerName = Resources.ERROR_LAYER_SUBNETWORKS,
						}),
					FogValidationDefinition.LayerOnly(
						Resources.VALIDATOR_SUBNETWORKS_MISSING_OUTLETS,
						new He7NetworkSubnetworksWithoutOutletValidator(m_project.Structure)
						{
							LayerName = Resources.VALIDATOR_SUBNETWORKS_MISSING_OUTLETS,
						}),
					FogValidationDefinition.LayerOnly(
						Resources.VALIDATOR_MANHOLES_MISSING_PIPES,
						new FogManholesMissingPipesValidator(m_project.Structure)
						{
							LayerName = Resources.ERROR_LAYER_MANHOLES_MISSING_PIPES,
						}),
					new FogValidationDefinition(
					"FogPipeMissingManholesValidator",
					Resources.VALIDATOR_PIPES_MISSING_MANHOLES,
					new FogPipeMissingManholesValidator(m_project)
					{
						LayerName = Resources.ERROR_LAYER_PIPES_MISSING_MANHOLES,
					})
					{
						// This is the only definition in the group that enables object-editing
						// warnings explicitly, and it also makes that setting configurable.
						IsObjectEditingWarningConfigurable = true,
						IsObjectEditingWarningsOn = true
					},
					FogValidationDefinition.LayerOnly(
						Resources.WRONG_PIPE_CONNECTIONS,
						new He7ManholeWithCriticalSewerTypeChangeValidator(m_project.Structure)
						{
							LayerName = Resources.WRONG_PIPE_CONNECTIONS,
						}),
				};

			// The network list is registered as one group under the network-structure resource
			// title.
			m_validations.Add(Resources.ERROR_CHECKING_GROUP_NETWORK_STRUCTURE,
				cgroupValidators);
		}
		/// <summary>
		/// The valve group holds two always-on object checks. Both compare a valve height against
		/// the bottom of its from-manhole.
		/// </summary>
		private void AddValveGroup()
		{
			List<IFogValidationDefinition> cgroupValidators =
				new List<IFogValidationDefinition>
				{
					FogValidationDefinition.ObjectOnlyAlwaysOn(
						new He7ValveLiftingHeightIsBelowFromManholeBottomValidator(m_project)
					),
					FogValidationDefinition.ObjectOnlyAlwaysOn(
						new He7ValveInitialElevationIsBelowFromManholeBottomValidator(m_project)
					)
				};

			// Registered under the valve group title, so both valve checks appear together.
			m_validations.Add(Resources.ERROR_CHECKING_GROUP_VALVES,
				cgroupValidators);
		}

		/// <summary>
		/// Builds the faulty-connections group: ten always-on object checks. Each covers one kind
		/// of runoff source or area and its assignment to a compatible connection point.
		/// </summary>
		private void AddIncomptibleConnectionGroup()
		{
			var cgroupValidators = new List<IFogValidationDefinition>
			{
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7CatchmentAssignedToCompatibleConnectionPointsValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7SanitaryCatchmentAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7PointSourceIsAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7BuildingIsAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7RoadIsAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7GreenIsAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7WaterAreaIsAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7VirtualAreaIsAssignedToCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7ExternalAreaCompatibleConnectionPointValidator(m_project)),
				FogValidationDefinition.ObjectOnlyAlwaysOn(
					new He7StormwaterIsAssignedToCompatibleConnectionPointValidator(m_project)),
			};

			// Registered under the faulty-connections resource, which serves as the group title.
			m_validations.Add(Resources.FAULTY_CONNECTIONS,
				cgroupValidators);
		}

		/// <summary>
		/// Unlike the other adders, this one first collects raw validators and then wraps them all
		/// in one definition, which is also stored in the field.
		/// </summary>
		private void ElementsAssignedToInactiveNetworkElementsGroup()
		{
			// The list is typed as IFogValidator rather than as definitions. This lets the two
			// inactive-element validators be combined with the validators appended below before
			// wrapping.
			var validators = new List<IFogValidator>()
			{
				new InactiveManholeValidator(m_project)
				{
					// Each of the two inactive-element validators writes its findings under its
					// own layer resource.
					LayerName = Resources.INACTIVE_MANHOLE_ELEMENTS_WITH_ELEMENTS_ASSIGNED
				},

				new InactivePipeValidator(m_project)
				{
					LayerName = Resources.INACTIVE_PIPE_ELEMENTS_WITH_ELEMENTS_ASSIGNED
				},
			};

			// Appends whatever GetAllValidators returns. Its count is not fixed here, so the size
			// of the definition follows that method.
			validators.AddRange(ElementAssignedToInavtiveNetworkElementValidator.GetAllValidators(m_project));

			// ToArray passes every collected validator into a single definition. Object-editing
			// warnings are made configurable and switched on, and InactiveNetworkValidationOn
			// later reads that flag back from this same instance.
			m_inaktiveNetworkElementsValidationDefinition = new FogValidationDefinition("ElementsAssignedToInactiveNetworkElementsValidator",
				Resources.ELEMENTS_ASSIGNED_TO_INACTIVE_NETWORK_ELEMENTS_GROUP,
				validators.ToArray())
			{
				IsObjectEditingWarningConfigurable = true,
				IsObjectEditingWarningsOn = true
			};

			// The group contains only this one definition, so toggling it covers every
			// inactive-element check at once.
			var groupValidators = new List<IFogValidationDefinition>()
			{
				m_inaktiveNetworkElementsValidationDefinition
			};

			// The group key and the definition title use the same resource string.
			m_validations.Add(Resources.ELEMENTS_ASSIGNED_TO_INACTIVE_NETWORK_ELEMENTS_GROUP, groupValidators);
		}

		/// <summary>
		/// Builds the general group with two layer-only checks: duplicate local ids and missing
		/// referenced objects.
		/// </summary>
		private void AddCheckDuplicatesGroup()
		{
			var checkDuplicatesValidators = new List<IFogValidationDefinition>();
			// Both checks here receive the inherited m_appContext as Context in addition to the
			// structure. They are the only validators in this class given a Context.
			checkDuplicatesValidators.Add(FogValidationDefinition.LayerOnly(
					Resources.LOCAL_DUPLICATES_LAYER_NAME,
					new HeNotUniqueLocalIdValidator(m_project.Structure)
					{
						Context = m_appContext,
						LayerName = Resources.LOCAL_DUPLICATES_LAYER_NAME
					}));
			checkDuplicatesValidators.Add(FogValidationDefinition.LayerOnly(
					Resources.MISSING_REFERENCED_OBJECTS_LAYER_NAME,
					new MissingReferencedObjects.MissingReferencedObjectsValidator(m_project.Structure)
					{
						Context = m_appContext,
						LayerName = Resources.MISSING_REFERENCED_OBJECTS_LAYER_NAME
					}));

			// The general group is registered last among the adders in this region, but it is
			// called third by the constructor.
			m_validations.Add(Resources.GENERAL,
				checkDuplicatesValidators);
		}

		#endregion

		/// <summary>
		/// Returns false while the field is null. Otherwise it reflects the current
		/// IsObjectEditingWarningsOn value of the stored definition, so a later change to that flag
		/// on the same instance shows up here.
		/// </summary>
		public bool InactiveNetworkValidationOn => m_inaktiveNetworkElementsValidationDefinition != null && m_inaktiveNetworkElementsValidationDefinition.IsObjectEditingWarningsOn;
	}
}
