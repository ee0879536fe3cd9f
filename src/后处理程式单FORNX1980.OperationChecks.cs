/*
 * Checks a set of CAM operations and gathers figures about them for the caller, returning false as
 * soon as a check fails or the user declines to go on. For each operation it takes the MCS Z axis
 * and walks the toolpath events to find the lowest end point Z. At the first level marker it
 * switches to a CLSF export instead. It then opens the operation's builder to read feed, speed,
 * stock, cutter compensation and hole directions, choosing the branch by operType. Optional
 * configured rows of speed and feed limits per part material are checked after that. Per-operation
 * outputs are overwritten by each operation in turn, while minz and time accumulate over the whole
 * array.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;

public partial class 后处理程式单FORNX1980 {

	/// <summary>
	/// objs must hold at least one element, since objs[0] is read directly and an empty array
	/// throws IndexOutOfRangeException. Outputs that describe one operation, such as speed, feed,
	/// ps, cujin and feanum, end up holding the last processed operation's values. minz is the
	/// lowest Z over all operations and time is their sum.
	/// </summary>
	public bool CheckNcOper(CAMObject[] objs, int mode, out double speedvalue, out double feedvalue, out double? minz, out double? ps, out double? fs, out double time, out string methodname, out bool cutcom, out string opernote, out int feanum, out string cujin, out int toolnumber, out int comnum) {
		//检查通过返回true,检查不通过返回false
		string title = (string)DecodeString(4882);
		bool nameOptionEnabled;
		string nameOption;
		bool nameListEnabled;
		List<string> nameKeys;
		List<string> nameValues;

		// minz starts at double.MaxValue so the first end point found replaces it; if no path
		// yields a motion or level marker, it is returned unchanged.
		minz = double.MaxValue;
		feedvalue = 0;
		speedvalue = 0;
		ps = 0;
		fs = 0;
		time = 0;
		methodname = "";
		cutcom = false;
		opernote = "";
		feanum = 0;
		cujin = "";
		// confirmCount is captured by ConfirmDirections and shared by every call to it during this
		// check, so its limit spans all operations, not one.
		int confirmCount = 0;
		// Becomes true only when the name option is enabled and its text equals one fixed value;
		// it makes ResolveCujin try name lookups first.
		bool matchByName = false;
		toolnumber = 0;
		comnum = 0;
		// Parameter ids 1038 and 1041 are queried on the first object only; later objects never
		// change toolnumber or comnum.
		ufSession.Param.AskIntValue(objs[0].Tag, 1038, out toolnumber);
		ufSession.Param.AskIntValue(objs[0].Tag, 1041, out comnum);
		GetSetValue(ConfigKey, (string)DecodeString(7484), out nameOptionEnabled, out nameOption);
		// nameKeys and nameValues are used as parallel lists by ResolveCujin: the key at index i
		// maps to the value at the same index.
		GetSetValues(ConfigKey, (string)DecodeString(8456), out nameListEnabled, out nameKeys, out nameValues);
		if (nameOptionEnabled) {
			if (nameOption == (string)DecodeString(8468)) {
				matchByName = true;
			}
		}

		foreach (CAMObject y in objs) {
			OrientGeometry[] orients;
			// A null result stops the whole check with an error naming the object; otherwise
			// orients[0] supplies the MCS used for this operation.
			CollectOrientGeometries(y, out orients);
			if (orients == null) {
				userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8962) + y.Name);
				return false;
			}

			MillOrientGeomBuilder orientBuilder = (MillOrientGeomBuilder)CreateOrientGeomBuilderFromGroup(GetCamGroupCollection(CamSetup), orients[0]);
			// The Z row of the MCS orientation matrix becomes mcsZ, the axis that hole directions
			// are compared against in ConfirmDirections; the builder is destroyed as soon as the
			// matrix is read.
			CartesianCoordinateSystem mcs = (CartesianCoordinateSystem)GetOrientGeomMcs(orientBuilder);
			Matrix3x3 matrix = ((NXMatrix)GetCoordinateSystemOrientation(mcs)).Element;
			Vector3d mcsZ = new Vector3d();
			mcsZ.X = matrix.Zx;
			mcsZ.Y = matrix.Zy;
			mcsZ.Z = matrix.Zz;
			DestroyBuilder(orientBuilder);

			Operation oper = y as Operation;
			NCGroup parent = oper.GetParent(CAMSetup.View.MachineTool);
			// Overwritten per object, so the caller gets the machine tool group name of the last
			// one.
			methodname = parent.Name;
			bool holeTimeAdded = false;
			NXOpen.CAM.Path path = null;
			// An operation without a generated path fails the check, since the event walk below
			// needs it.
			if (!CamObjectHasPath(oper)) {
				userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8490) + oper.Name);
				return false;
			}
			path = (NXOpen.CAM.Path)GetCamObjectPath(oper);

			ObjectNotes notes = ((CAMSetup)GetPartCamSetup(workPart)).CreateObjectNotes(oper);
			object[] noteTexts = (object[])GetNotesText(GetObjectNotes(notes));
			// Only the first note line is kept; when an operation has no notes, opernote keeps
			// whatever the previous operation set.
			if (noteTexts.Length != 0) {
				opernote = (string)noteTexts[0];
			}

			PathEvent pathEvent = path.GetFirstEvent();
			// toAbs is built once from the MCS and passed to XFpoint for every end point, so all Z
			// values compared come through the same transform.
			double[] toAbs = Tan_MAT_To_ABS(mcs);
			CamPathMotionType motionType = default(CamPathMotionType);
			CamPathMotionShapeType shapeType = default(CamPathMotionShapeType);
			// Events are visited from the first until the last event or the first level marker;
			// only linear, circular and helix motions contribute their end points.
			while (true) {
				CamPathToolpathEventType eventType = GetPathToolpathEventType(path, pathEvent);
				if (eventType == CamPathToolpathEventType.Motion) {
					path.IsToolpathEventAMotion(pathEvent, out motionType, out shapeType);
					if (shapeType == CamPathMotionShapeType.Linear) {
						PathLinearMotion linear = (PathLinearMotion)GetPathLinearMotion(path, pathEvent);
						Point3d point = XFpoint(linear.EndPoint, toAbs);
						if (point.Z < minz) {
							minz = point.Z;
						}
					} else if (shapeType == CamPathMotionShapeType.Circular) {
						PathCircularMotion circular = path.GetCircularMotion(pathEvent);
						Point3d point = XFpoint(GetLinearMotionEndPoint(circular), toAbs);
						if (point.Z < minz) {
							minz = point.Z;
						}
					} else if (shapeType == CamPathMotionShapeType.Helix) {
						PathHelixMotion helix = (PathHelixMotion)GetPathHelixMotion(path, pathEvent);
						Point3d point = XFpoint(helix.EndPoint, toAbs);
						if (point.Z < minz) {
							minz = point.Z;
						}
					}
				}

				// At the first level marker the walk stops: the operation alone is written as a
				// metric CLSF file under configPath, and the lowest Z that FindZminInClsf reads
				// from it is merged into minz. FileMode.Create creates or truncates the file,
				// which is closed before the export writes it; an export exception ends the check
				// with the exception text shown.
				if (eventType == CamPathToolpathEventType.LevelMarker) {
					CAMObject[] exportObjects = new CAMObject[1];
					exportObjects[0] = oper;
					string clsfPath = configPath;
					if (!System.IO.Directory.Exists(clsfPath)) {
						System.IO.Directory.CreateDirectory(clsfPath);
					}
					clsfPath += (string)DecodeString(8502);
					System.IO.FileStream stream = new System.IO.FileStream(clsfPath, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
					stream.Close();
					try {
						WriteClsfOutput(GetPartCamSetup(workPart), exportObjects, DecodeString(8524), clsfPath, CAMSetup.OutputUnits.Metric);
					} catch (Exception ex) {
						userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8542) + oper.Name + ex.ToString());
						return false;
					}
					double clsfMinZ = FindZminInClsf(clsfPath);
					if (clsfMinZ < minz) {
						minz = clsfMinZ;
					}
					break;
				}

				if (IsPathLastEvent(path, pathEvent)) {
					break;
				}
				pathEvent = (PathEvent)GetNextPathEvent(pathEvent);
			}

			if (oper == null) {
				userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8950));
				return false;
			}

			OperationBuilder builder;
			int builderKind;
			int operType;
			// operType selects the branch below; branches cast the builder to the type they expect
			// and destroy it when done, including before most failure returns.
			GetOperBuilder(oper, out builder, out builderKind, out operType);

			// Without a builder only operType 220 is accepted. ps and fs are returned null, cutcom
			// is forced false (clearing a true set by an earlier operation), and speed and feed
			// come from a feeds builder made for this one operation.
			if (builder == null) {
				if (operType != 220) {
					userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8934));
					return false;
				}
				ps = null;
				fs = null;
				cujin = (string)DecodeString(8926);
				cutcom = false;
				CAMObject[] feedObjects = new CAMObject[1];
				feedObjects[0] = oper;
				ObjectsFeedsBuilder objectsFeeds = (ObjectsFeedsBuilder)CreateFeedsBuilderForObjects(GetPartCamSetup(workPart), feedObjects);
				speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetObjectsFeedsBuilder(objectsFeeds)));
				feedvalue = ((InheritableFeedBuilder)GetFeedCutBuilder(GetObjectsFeedsBuilder(objectsFeeds))).Value;
				DestroyBuilder(objectsFeeds);
			} else {
				if (operType == 3000) {
					HoleMachiningBuilder holeBuilder = (HoleMachiningBuilder)builder;
					feedvalue = ((InheritableFeedBuilder)GetFeedCutBuilder(GetHoleFeedsBuilder(holeBuilder))).Value;
					speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetHoleFeedsBuilder(holeBuilder)));
					double holeLength = GetDrillFeaturelen(holeBuilder);
					double stepover = ((StepoverBuilder)GetCycleAxialStepover(holeBuilder.CycleTable)).DistanceBuilder.Value;
					holeTimeAdded = true;
					// Hole time is estimated instead of taken from the path: holeLength /
					// feedvalue plus 0.02 per step, with holeLength / stepover steps and a zero
					// stepover treated as 1. For example length 20, stepover 5 and feed 100 give
					// 0.2 + 0.08 = 0.28; holeTimeAdded stops the path time from being added as
					// well.
					double dwell = holeLength / (stepover == 0 ? 1 : stepover) * 0.02;
					time = time + (holeLength / feedvalue + dwell);
					// Hole operations do not read stock, so their ps is 0.
					ps = 0;
					cujin = ResolveCujin(y.Name, operType, ps);

					Vector3d[] directions;
					// GetDrillFeatureZz fills feanum and one direction per feature; a direction
					// the user does not accept ends the check.
					GetDrillFeatureZz(holeBuilder, out directions, out feanum);
					if (!ConfirmDirections(directions, mcsZ, oper.Name)) {
						DestroyBuilder(holeBuilder);
						return false;
					}
					DestroyBuilder(holeBuilder);
				} else if (operType == 2700) {
					CylinderMillingBuilder cylinderBuilder = (CylinderMillingBuilder)builder;
					feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(cylinderBuilder.FeedsBuilder));
					speedvalue = GetInheritableDoubleValue(((FeedsBuilder)GetHoleFeedsBuilder(cylinderBuilder)).SpindleRpmBuilder);
					ps = ((InheritableDoubleBuilder)GetCutPartStock(GetHoleCuttingParameters(cylinderBuilder))).Value;
					cujin = ResolveCujin(y.Name, operType, ps);
					// These builder branches only ever set cutcom to true, so one compensated
					// operation marks the whole set.
					if ((int)((NcmHoleMachining)GetHoleNonCuttingBuilder(cylinderBuilder)).CutcomType != 0) {
						cutcom = true;
					}

					Vector3d[] directions;
					GetDrillFeatureZz(cylinderBuilder, out directions, out feanum);
					if (!ConfirmDirections(directions, mcsZ, oper.Name)) {
						DestroyBuilder(cylinderBuilder);
						return false;
					}
					DestroyBuilder(cylinderBuilder);
				} else if (operType == 1700) {
					ThreadMillingBuilder threadBuilder = builder as ThreadMillingBuilder;
					if ((int)GetHoleCutcomType(GetHoleNonCuttingBuilder(threadBuilder)) != 0) {
						cutcom = true;
					}
					feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetHoleFeedsBuilder(threadBuilder)));
					speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetHoleFeedsBuilder(threadBuilder)));
					Vector3d[] directions;
					GetDrillFeatureZz(threadBuilder, out directions, out feanum);
					ps = 0;
					cujin = ResolveCujin(y.Name, operType, ps);

					if (!ConfirmDirections(directions, mcsZ, oper.Name)) {
						DestroyBuilder(threadBuilder);
						return false;
					}
					DestroyBuilder(threadBuilder);
				} else if (operType == 800) {
					// Feed and speed come from an ObjectsFeedsBuilder for the operation rather
					// than from its builder. fs is not assigned here, nor in the 3000, 2700 and
					// 1700 branches, so it keeps the prior operation's value.
					CAMObject[] feedObjects = new CAMObject[1];
					feedObjects[0] = oper;
					ps = 0;
					cujin = ResolveCujin(y.Name, operType, ps);
					ObjectsFeedsBuilder objectsFeeds = (ObjectsFeedsBuilder)CreateFeedsBuilderForObjects(CamSetup, feedObjects);
					feedvalue = GetInheritableFeedValue(((FeedsBuilder)GetObjectsFeedsBuilder(objectsFeeds)).FeedCutBuilder);
					speedvalue = GetInheritableDoubleValue(((FeedsBuilder)GetObjectsFeedsBuilder(objectsFeeds)).SpindleRpmBuilder);
					DestroyBuilder(builder);
				} else if (operType == 261) {
					// Accepts either a VolumeBased25DMillingOperationBuilder or a
					// FaceMillingBuilder; if the builder is neither, nothing is read and the
					// outputs keep their earlier values.
					VolumeBased25DMillingOperationBuilder volumeBuilder = builder as VolumeBased25DMillingOperationBuilder;
					if (volumeBuilder != null) {
						if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(volumeBuilder)) != 0) {
							cutcom = true;
						}
						ps = GetInheritableDoubleValue(GetCutPartStock(GetMillCutParameters(volumeBuilder)));
						fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(volumeBuilder)));
						cujin = ResolveCujin(y.Name, operType, ps);

						GeometrySetList geometryList = (GeometrySetList)GetGeometryList(GetFaceWallGeometry(volumeBuilder));
						GeometrySet geometrySet = (GeometrySet)FindGeometrySetItem(geometryList, 0);
						ScCollector collector = geometrySet.ScCollector;
						TaggedObject[] faces = (TaggedObject[])GetCollectorObjects(collector);
						int faceCount = faces.Length;
						double partStock = GetInheritableDoubleValue(GetCutPartStock(GetMillCutParameters(volumeBuilder)));
						double wallStock = GetInheritableDoubleValue(volumeBuilder.CutParameters.WallStock);
						feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(GetMillFeedsBuilder(volumeBuilder)));
						speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetMillFeedsBuilder(volumeBuilder)));
						// When the first face-wall geometry set has faces and part stock differs
						// from wall stock by 0.001 or more, the user is asked, with the program
						// group's name in the message. For example, part 0.5 and wall 0.3 differ
						// by 0.2 and trigger the question. Answer 2 fails the check; any other
						// answer continues.
						if (faceCount > 0 && !(Math.Abs(partStock - wallStock) < 0.001)) {
							string programName = ((NCGroup)GetOperationParent(oper, CAMSetup.View.ProgramOrder)).Name;
							int answer = userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Question, programName + (string)DecodeString(8664));
							if (answer == 2) {
								DestroyBuilder(volumeBuilder);
								return false;
							}
						}
						DestroyBuilder(volumeBuilder);
					} else {
						FaceMillingBuilder faceBuilder = builder as FaceMillingBuilder;
						if (faceBuilder != null) {
							if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(faceBuilder)) != 0) {
								cutcom = true;
							}
							ps = GetInheritableDoubleValue(GetCutPartStock(GetMillCutParameters(faceBuilder)));
							fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(faceBuilder)));
							cujin = ResolveCujin(y.Name, operType, ps);
							feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(faceBuilder.FeedsBuilder));
							speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetMillFeedsBuilder(faceBuilder)));
							DestroyBuilder(faceBuilder);
						}
					}
				} else if (operType == 263) {
					ZLevelMillingBuilder zlevelBuilder = builder as ZLevelMillingBuilder;
					// A builder of the wrong type here, in the 260 branch or in the default branch
					// is reported with the operation name and destroyed before failing.
					if (zlevelBuilder == null) {
						userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8690) + oper.Name);
						DestroyBuilder(builder);
						return false;
					}
					ps = GetInheritableDoubleValue(GetCutPartStock(GetMillCutParameters(zlevelBuilder)));
					fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(zlevelBuilder)));
					cujin = ResolveCujin(y.Name, operType, ps);
					if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(zlevelBuilder)) != 0) {
						cutcom = true;
					}
					feedvalue = GetInheritableFeedValue(((FeedsBuilder)GetMillFeedsBuilder(zlevelBuilder)).FeedCutBuilder);
					speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(GetMillFeedsBuilder(zlevelBuilder)));
					DestroyBuilder(zlevelBuilder);
				} else if (operType == 260) {
					CavityMillingBuilder cavityBuilder = builder as CavityMillingBuilder;
					if (cavityBuilder == null) {
						userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8690) + oper.Name);
						builder.Destroy();
						return false;
					}
					ps = GetInheritableDoubleValue(GetCutPartStock(GetMillCutParameters(cavityBuilder)));
					fs = GetInheritableDoubleValue(GetMillFloorStock(GetMillCutParameters(cavityBuilder)));
					cujin = ResolveCujin(y.Name, operType, ps);
					if ((int)GetPlanarCutcomType(GetPlanarNonCuttingBuilder(cavityBuilder)) != 0) {
						cutcom = true;
					}
					feedvalue = GetInheritableFeedValue(GetFeedCutBuilder(cavityBuilder.FeedsBuilder));
					speedvalue = GetInheritableDoubleValue(GetSpindleRpmBuilder(cavityBuilder.FeedsBuilder));
					cavityBuilder.Destroy();
				} else {
					// Every other operType with a builder is read as a MillOperationBuilder, and
					// cutter compensation is not read for it.
					MillOperationBuilder millBuilder = builder as MillOperationBuilder;
					if (millBuilder == null) {
						userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8690) + oper.Name);
						DestroyBuilder(builder);
						return false;
					}
					ps = GetInheritableDoubleValue(GetCutPartStock(GetMillCutParameters(millBuilder)));
					fs = GetInheritableDoubleValue(((MillCutParameters)GetMillCutParameters(millBuilder)).FloorStock);
					cujin = ResolveCujin(y.Name, operType, ps);
					feedvalue = GetInheritableFeedValue(((FeedsBuilder)GetMillFeedsBuilder(millBuilder)).FeedCutBuilder);
					speedvalue = GetInheritableDoubleValue(((FeedsBuilder)GetMillFeedsBuilder(millBuilder)).SpindleRpmBuilder);
					millBuilder.Destroy();
				}

				// Runs only while sixthToggle is on and the initialized field is still true, and
				// only for operations that had a builder.
				if (sixthToggle.Value && initialized) {
					string material = (string)GetPartMaterial4(CamSetup);
					string maxSpeed = "";
					string minSpeed = "";
					string maxFeed = "";
					string minFeed = "";
					bool limitsEnabled;
					List<string> limitRows;
					GetSetValues(ConfigKey, (string)DecodeString(8716), out limitsEnabled, out limitRows);
					if (limitsEnabled) {
						Regex rowPattern = new Regex((string)DecodeString(4908));
						bool found = false;
						// Every row whose material group equals the part material is checked, not
						// only the first. operTypes 1700, 450 and 3000 use fixed bounds instead:
						// feed 0.15 to 10000 and speed 50 to 20000, inclusive, so a feed of 0.1
						// fails. Other types except 220 must lie within the row's minimum and
						// maximum speed and feed.
						foreach (string row in limitRows) {
							Match rowMatch = rowPattern.Match(row);
							if (!rowMatch.Success || rowMatch.Groups[(string)DecodeString(1638)].Value != material) {
								continue;
							}
							found = true;
							ReadLimits(rowPattern, row, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);
							if (operType == 1700 || operType == 450 || operType == 3000) {
								if (feedvalue < 0.15 || feedvalue > 10000 || speedvalue < 50 || speedvalue > 20000) {
									userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8808) + oper.Name);
									return false;
								}
							} else if (operType != 220) {
								if (feedvalue < double.Parse(minFeed) || feedvalue > double.Parse(maxFeed) || speedvalue < double.Parse(minSpeed) || speedvalue > double.Parse(maxSpeed)) {
									userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8808) + oper.Name);
									return false;
								}
							}
						}

						// Rows for one fixed fallback material value are checked the same way, but
						// only when no row matched the part material; here operType 220 is not
						// exempt.
						if (!found) {
							foreach (string row in limitRows) {
								Match rowMatch = rowPattern.Match(row);
								if (!rowMatch.Success || rowMatch.Groups[(string)DecodeString(1638)].Value != (string)DecodeString(8828)) {
									continue;
								}
								found = true;
								ReadLimits(rowPattern, row, ref maxSpeed, ref minSpeed, ref maxFeed, ref minFeed);
								if (operType == 1700 || operType == 450 || operType == 3000) {
									if (feedvalue < 0.15 || feedvalue > 10000 || speedvalue < 50 || speedvalue > 20000) {
										userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8808) + oper.Name);
										return false;
									}
								} else {
									if (feedvalue < double.Parse(minFeed) || feedvalue > double.Parse(maxFeed) || speedvalue < double.Parse(minSpeed) || speedvalue > double.Parse(maxSpeed)) {
										userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Error, (string)DecodeString(8808) + oper.Name);
										return false;
									}
								}
							}
						}

						// With no matching row at all, the operation only gets a warning and
						// passes.
						if (!found) {
							userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Warning, (string)DecodeString(8846));
						}
					} else {
						// Clearing the initialized field switches the limit check off for the
						// remaining operations and for later calls while it stays false, so this
						// warning appears once.
						initialized = false;
						userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Warning, (string)DecodeString(8886));
					}
				}
			}

			if (!holeTimeAdded) {
				// Every operation except those in the 3000 branch adds the toolpath time reported
				// for it.
				time = time + oper.GetToolpathTime();
			}
		}
		return true;

		// With matchByName, the first key in nameKeys contained in the operation name wins, so
		// list order settles overlaps; failing that, the first match of a configured pattern in
		// the name is returned. Otherwise kinds 450 and 3000 get a fixed value. Stock then picks
		// one of three values: above 0.2 (e.g. 0.3), above 0 up to 0.2 (e.g. 0.1), or else 0,
		// negative or null, since a lifted comparison with null is false.
		string ResolveCujin(string name, int kind, double? stock) {
			if (matchByName) {
				for (int i = 0; i < nameKeys.Count; i++) {
					if (name.Contains(nameKeys[i])) {
						return nameValues[i];
					}
				}
				Match nameMatch = new Regex((string)DecodeString(8558)).Match(name);
				if (nameMatch.Success) {
					return nameMatch.Value;
				}
			}
			if (kind == 450 || kind == 3000) {
				return (string)DecodeString(8602);
			}
			if (stock > 0.2) {
				return (string)DecodeString(8608);
			}
			if (stock > 0) {
				return (string)DecodeString(8614);
			}
			return (string)DecodeString(8622);
		}

		// A direction passes silently when it is the opposite of the axis within 0.001 per
		// component: (0,0,-1) against (0,0,1) sums to zero. Any other direction prompts, and any
		// answer but 1 fails. confirmCount counts accepted prompts over the whole check; from the
		// second acceptance on, the loop breaks right after an accepted prompt, so each call asks
		// at most once more.
		bool ConfirmDirections(Vector3d[] directions, Vector3d axis, string operName) {
			foreach (Vector3d direction in directions) {
				if (Math.Abs(direction.X + axis.X) > 0.001 || Math.Abs(direction.Y + axis.Y) > 0.001 || Math.Abs(direction.Z + axis.Z) > 0.001) {
					int answer = userInterface.NXMessageBox.Show(title, NXMessageBox.DialogType.Question, (string)DecodeString(8630) + operName + (string)DecodeString(8646));
					if (answer != 1) {
						return false;
					}
					confirmCount++;
					if (confirmCount > 1) {
						break;
					}
				}
			}
			return true;
		}

		// Scans every match of the pattern in the row, reading one group as a key and another as
		// its value. Keys equal to one of four fixed names fill the matching speed or feed text,
		// later matches overwrite earlier ones, and other keys are ignored. A limit absent from
		// the row keeps the text it had before the call.
		void ReadLimits(Regex pattern, string row, ref string maxSpeedText, ref string minSpeedText, ref string maxFeedText, ref string minFeedText) {
			foreach (Match item in pattern.Matches(row)) {
				string key = item.Groups[(string)DecodeString(5286)].Value;
				string value = item.Groups[(string)DecodeString(1638)].Value;
				if (key == (string)DecodeString(8732)) {
					maxSpeedText = value;
				} else if (key == (string)DecodeString(8752)) {
					minSpeedText = value;
				} else if (key == (string)DecodeString(8772)) {
					maxFeedText = value;
				} else if (key == (string)DecodeString(8790)) {
					minFeedText = value;
				}
			}
		}
	}

}
