/*
 * Turns a command parameter's text back into an obstacle-type or lightbar-display enum value by
 * comparing it with each value's ToName() text in a fixed if/else chain. The first comparison that
 * matches returns. If nothing matches, the method returns a fallback value instead of throwing.
 * The lightbar lookup first cuts a trailing " (...)" suffix off the text. It skips that cut for
 * the two values whose display names contain parentheses themselves. The two methods share no
 * state, need no call order, and call parameter.ToString() afresh for every comparison.
 */
using System;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure;
using CommonServiceLocator;
using Fentenor.Enums;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
		/// <summary>
		/// Maps parameter.ToString() to an E_PointObstacleType by exact comparison with each
		/// member's ToName(), tested one after another in the order written. A null parameter
		/// throws NullReferenceException at the first ToString() call, before any branch is tested.
		/// String.Equals(string) is ordinal and case-sensitive, so text that differs from a name
		/// only in letter case, or that has extra leading or trailing spaces, matches nothing and
		/// ends at the None fallback.
		/// </summary>
		private E_PointObstacleType GetPointObstacleType(object parameter)
		{
			// Each branch compares the whole text, not a prefix, so the order of branches only
			// matters if two members return the same ToName() text; then the branch written
			// earlier wins.
			if (parameter.ToString().Equals(E_PointObstacleType.Blimp.ToName()))
			{
				return E_PointObstacleType.Blimp;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.CAA.ToName()))
			{
				return E_PointObstacleType.CAA;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.CN.ToName()))
			{
				return E_PointObstacleType.CN;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Coax.ToName()))
			{
				return E_PointObstacleType.Coax;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Derrick.ToName()))
			{
				return E_PointObstacleType.Derrick;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Draw.ToName()))
			{
				return E_PointObstacleType.Draw;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.DRW.ToName()))
			{
				return E_PointObstacleType.DRW;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Duster.ToName()))
			{
				return E_PointObstacleType.Duster;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Fixed.ToName()))
			{
				return E_PointObstacleType.Fixed;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Flag.ToName()))
			{
				return E_PointObstacleType.Flag;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.ForestedRidge.ToName()))
			{
				return E_PointObstacleType.ForestedRidge;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Lateral.ToName()))
			{
				return E_PointObstacleType.Lateral;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Line.ToName()))
			{
				return E_PointObstacleType.Line;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.LinePoint.ToName()))
			{
				return E_PointObstacleType.LinePoint;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.LND.ToName()))
			{
				return E_PointObstacleType.LND;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.LPP.ToName()))
			{
				return E_PointObstacleType.LPP;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.MAS.ToName()))
			{
				return E_PointObstacleType.MAS;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.NVG.ToName()))
			{
				return E_PointObstacleType.NVG;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Pin.ToName()))
			{
				return E_PointObstacleType.Pin;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Pole.ToName()))
			{
				return E_PointObstacleType.Pole;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Rider.ToName()))
			{
				return E_PointObstacleType.Rider;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Ridge.ToName()))
			{
				return E_PointObstacleType.Ridge;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.River.ToName()))
			{
				return E_PointObstacleType.River;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Rock.ToName()))
			{
				return E_PointObstacleType.Rock;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Shrub.ToName()))
			{
				return E_PointObstacleType.Shrub;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Signal.ToName()))
			{
				return E_PointObstacleType.Signal;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Stake.ToName()))
			{
				return E_PointObstacleType.Stake;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.TempPoint.ToName()))
			{
				return E_PointObstacleType.TempPoint;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Tower.ToName()))
			{
				return E_PointObstacleType.Tower;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Tree.ToName()))
			{
				return E_PointObstacleType.Tree;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Turbine.ToName()))
			{
				return E_PointObstacleType.Turbine;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User1.ToName()))
			{
				return E_PointObstacleType.User1;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User2.ToName()))
			{
				return E_PointObstacleType.User2;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User3.ToName()))
			{
				return E_PointObstacleType.User3;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User4.ToName()))
			{
				return E_PointObstacleType.User4;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User5.ToName()))
			{
				return E_PointObstacleType.User5;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User10.ToName()))
			{
				return E_PointObstacleType.User10;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User11.ToName()))
			{
				return E_PointObstacleType.User11;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.User12.ToName()))
			{
				return E_PointObstacleType.User12;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Utility.ToName()))
			{
				return E_PointObstacleType.Utility;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Vine.ToName()))
			{
				return E_PointObstacleType.Vine;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.W.ToName()))
			{
				return E_PointObstacleType.W;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Windmill.ToName()))
			{
				return E_PointObstacleType.Windmill;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.XRoad.ToName()))
			{
				return E_PointObstacleType.XRoad;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.XTempPoint.ToName()))
			{
				return E_PointObstacleType.XTempPoint;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Bridge.ToName()))
			{
				return E_PointObstacleType.Bridge;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Condolink.ToName()))
			{
				return E_PointObstacleType.Condolink;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Helicopter.ToName()))
			{
				return E_PointObstacleType.Helicopter;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.LandingField.ToName()))
			{
				return E_PointObstacleType.LandingField;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.PowerPlant.ToName()))
			{
				return E_PointObstacleType.PowerPlant;
			}
			else if (parameter.ToString().Equals(E_PointObstacleType.Catenary.ToName()))
			{
				return E_PointObstacleType.Catenary;
			}
			// None has no branch of its own above, so text equal to None.ToName() reaches this
			// line too. Callers therefore get the same result for "None" and for text that matches
			// no name.
			return E_PointObstacleType.None;
		}

		/// <summary>
		/// Maps a lightbar matrix entry's text to an E_LightbarTextDisplay in two steps. First it
		/// picks the text to compare (the whole text, or the part before the first " ("). Then it
		/// looks for an exact, ordinal, case-sensitive match against each member's ToName(). Text
		/// that matches no name gives Unknown. A null parameter throws NullReferenceException at
		/// the first ToString() call.
		/// </summary>
		private E_LightbarTextDisplay GetLightbarMatrixDisplayEnum(object parameter)
		{
			// Holds the text actually compared below; every path through the following if/else
			// gives it a value before the lookup chain.
			string Name;
			// pos is the index of the first " (" (space plus open parenthesis), or -1 when there
			// is none. Example: for "PULL (ALT)", pos is 4, and Substring(0, 4) later gives
			// "PULL". Only the first occurrence counts, so "A (B) (C)" is cut to "A".
			int pos = parameter.ToString().IndexOf(" (");
			// pos must be greater than 0, so text that starts with " (" keeps its full text and is
			// compared unchanged, just like text with no suffix.
			if (pos > 0)
			{
				// Custom1 and Custom16 are tested against the full text before any cut is made. If
				// they were cut at their own " (", the shortened text would no longer equal their
				// ToName() and could fall through to Unknown.
				if (parameter.ToString().Equals(E_LightbarTextDisplay.Custom1.ToName()) ||
					parameter.ToString().Equals(E_LightbarTextDisplay.Custom16.ToName()))
				{
					// these two have an extra () and they are actually truly called for example "V-TURN GUIDE LIGHTS (CYAN)"
					Name = parameter.ToString();
				}
				else
				{
					// Here we have a parameter like "V-TURN GUIDE LIGHT (ALT CYAN)" and we want to remove the " (ALT CYAN)" part
					Name = parameter.ToString().Substring(0, pos);
				}
			}
			else
			{
				// With no " (" in the text, it is compared as it is. Nothing is trimmed, so extra
				// whitespace stops any match.
				Name = parameter.ToString();
			}

			// Unlike the obstacle lookup, None has an explicit branch here and the fallback is a
			// separate value, Unknown. Callers can therefore tell a real "None" selection apart
			// from unmatched text.
			if (Name.Equals(E_LightbarTextDisplay.None.ToName()))
			{
				return E_LightbarTextDisplay.None;
			}
			else if (Name.Equals(E_LightbarTextDisplay.ChemOn.ToName()))
			{
				return E_LightbarTextDisplay.ChemOn;
			}
			else if (Name.Equals(E_LightbarTextDisplay.ChemOff.ToName()))
			{
				return E_LightbarTextDisplay.ChemOff;
			}
			else if (Name.Equals(E_LightbarTextDisplay.APPLY.ToName()))
			{
				return E_LightbarTextDisplay.APPLY;
			}
			else if (Name.Equals(E_LightbarTextDisplay.BRUSH.ToName()))
			{
				return E_LightbarTextDisplay.BRUSH;
			}
			else if (Name.Equals(E_LightbarTextDisplay.CHEM.ToName()))
			{
				return E_LightbarTextDisplay.CHEM;
			}
			else if (Name.Equals(E_LightbarTextDisplay.CHOP.ToName()))
			{
				return E_LightbarTextDisplay.CHOP;
			}
			else if (Name.Equals(E_LightbarTextDisplay.CLEAN.ToName()))
			{
				return E_LightbarTextDisplay.CLEAN;
			}
			else if (Name.Equals(E_LightbarTextDisplay.CLR.ToName()))
			{
				return E_LightbarTextDisplay.CLR;
			}
			else if (Name.Equals(E_LightbarTextDisplay.COVR.ToName()))
			{
				return E_LightbarTextDisplay.COVR;
			}
			else if (Name.Equals(E_LightbarTextDisplay.DEPO.ToName()))
			{
				return E_LightbarTextDisplay.DEPO;
			}
			else if (Name.Equals(E_LightbarTextDisplay.EXECCOVR.ToName()))
			{
				return E_LightbarTextDisplay.EXECCOVR;
			}
			else if (Name.Equals(E_LightbarTextDisplay.FCOV1.ToName()))
			{
				return E_LightbarTextDisplay.FCOV1;
			}
			else if (Name.Equals(E_LightbarTextDisplay.FCOV2.ToName()))
			{
				return E_LightbarTextDisplay.FCOV2;
			}
			else if (Name.Equals(E_LightbarTextDisplay.FILL.ToName()))
			{
				return E_LightbarTextDisplay.FILL;
			}
			else if (Name.Equals(E_LightbarTextDisplay.GRAIN.ToName()))
			{
				return E_LightbarTextDisplay.GRAIN;
			}
			else if (Name.Equals(E_LightbarTextDisplay.INT.ToName()))
			{
				return E_LightbarTextDisplay.INT;
			}
			else if (Name.Equals(E_LightbarTextDisplay.JOB.ToName()))
			{
				return E_LightbarTextDisplay.JOB;
			}
			else if (Name.Equals(E_LightbarTextDisplay.LAND.ToName()))
			{
				return E_LightbarTextDisplay.LAND;
			}
			else if (Name.Equals(E_LightbarTextDisplay.LIME.ToName()))
			{
				return E_LightbarTextDisplay.LIME;
			}
			else if (Name.Equals(E_LightbarTextDisplay.LINEWARN.ToName()))
			{
				return E_LightbarTextDisplay.LINEWARN;
			}
			else if (Name.Equals(E_LightbarTextDisplay.LINE.ToName()))
			{
				return E_LightbarTextDisplay.LINE;
			}
			else if (Name.Equals(E_LightbarTextDisplay.LOAD.ToName()))
			{
				return E_LightbarTextDisplay.LOAD;
			}
			else if (Name.Equals(E_LightbarTextDisplay.PULL.ToName()))
			{
				return E_LightbarTextDisplay.PULL;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom1.ToName()))
			{
				return E_LightbarTextDisplay.Custom1;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom2.ToName()))
			{
				return E_LightbarTextDisplay.Custom2;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom3.ToName()))
			{
				return E_LightbarTextDisplay.Custom3;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom4.ToName()))
			{
				return E_LightbarTextDisplay.Custom4;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom5.ToName()))
			{
				return E_LightbarTextDisplay.Custom5;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom6.ToName()))
			{
				return E_LightbarTextDisplay.Custom6;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom7.ToName()))
			{
				return E_LightbarTextDisplay.Custom7;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom8.ToName()))
			{
				return E_LightbarTextDisplay.Custom8;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom9.ToName()))
			{
				return E_LightbarTextDisplay.Custom9;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom16.ToName()))
			{
				return E_LightbarTextDisplay.Custom16;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom17.ToName()))
			{
				return E_LightbarTextDisplay.Custom17;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom18.ToName()))
			{
				return E_LightbarTextDisplay.Custom18;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom19.ToName()))
			{
				return E_LightbarTextDisplay.Custom19;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom20.ToName()))
			{
				return E_LightbarTextDisplay.Custom20;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom21.ToName()))
			{
				return E_LightbarTextDisplay.Custom21;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom22.ToName()))
			{
				return E_LightbarTextDisplay.Custom22;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom23.ToName()))
			{
				return E_LightbarTextDisplay.Custom23;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom24.ToName()))
			{
				return E_LightbarTextDisplay.Custom24;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom25.ToName()))
			{
				return E_LightbarTextDisplay.Custom25;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom26.ToName()))
			{
				return E_LightbarTextDisplay.Custom26;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom27.ToName()))
			{
				return E_LightbarTextDisplay.Custom27;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom40.ToName()))
			{
				return E_LightbarTextDisplay.Custom40;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom41.ToName()))
			{
				return E_LightbarTextDisplay.Custom41;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom42.ToName()))
			{
				return E_LightbarTextDisplay.Custom42;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom43.ToName()))
			{
				return E_LightbarTextDisplay.Custom43;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom44.ToName()))
			{
				return E_LightbarTextDisplay.Custom44;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom45.ToName()))
			{
				return E_LightbarTextDisplay.Custom45;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom46.ToName()))
			{
				return E_LightbarTextDisplay.Custom46;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom47.ToName()))
			{
				return E_LightbarTextDisplay.Custom47;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom48.ToName()))
			{
				return E_LightbarTextDisplay.Custom48;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom49.ToName()))
			{
				return E_LightbarTextDisplay.Custom49;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom50.ToName()))
			{
				return E_LightbarTextDisplay.Custom50;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom51.ToName()))
			{
				return E_LightbarTextDisplay.Custom51;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom52.ToName()))
			{
				return E_LightbarTextDisplay.Custom52;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom53.ToName()))
			{
				return E_LightbarTextDisplay.Custom53;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom54.ToName()))
			{
				return E_LightbarTextDisplay.Custom54;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom55.ToName()))
			{
				return E_LightbarTextDisplay.Custom55;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom56.ToName()))
			{
				return E_LightbarTextDisplay.Custom56;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom57.ToName()))
			{
				return E_LightbarTextDisplay.Custom57;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom58.ToName()))
			{
				return E_LightbarTextDisplay.Custom58;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom59.ToName()))
			{
				return E_LightbarTextDisplay.Custom59;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom60.ToName()))
			{
				return E_LightbarTextDisplay.Custom60;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom61.ToName()))
			{
				return E_LightbarTextDisplay.Custom61;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom62.ToName()))
			{
				return E_LightbarTextDisplay.Custom62;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom65.ToName()))
			{
				return E_LightbarTextDisplay.Custom65;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom68.ToName()))
			{
				return E_LightbarTextDisplay.Custom68;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom71.ToName()))
			{
				return E_LightbarTextDisplay.Custom71;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom74.ToName()))
			{
				return E_LightbarTextDisplay.Custom74;
			}
			else if (Name.Equals(E_LightbarTextDisplay.SEEDONLY.ToName()))
			{
				return E_LightbarTextDisplay.SEEDONLY;
			}
			else if (Name.Equals(E_LightbarTextDisplay.Custom77.ToName()))
			{
				return E_LightbarTextDisplay.Custom77;
			}
			else if (Name.Equals(E_LightbarTextDisplay.FEED.ToName()))
			{
				return E_LightbarTextDisplay.FEED;
			}
			// Unknown is returned for any text that, after the optional suffix cut, equals none of
			// the names tested above.
			return E_LightbarTextDisplay.Unknown;
		}
	}
}
