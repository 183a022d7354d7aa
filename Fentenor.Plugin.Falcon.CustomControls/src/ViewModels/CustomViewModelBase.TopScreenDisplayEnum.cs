/*
 * Turns a label object, which may carry a trailing count such as " (12)", into the matching
 * E_ScreenInfoTopDisplay member. The object's text is first cut back to the part before its first
 * " (" unless it exactly equals one of the two package summary names. The remaining text is then
 * compared, check by check, against each member's ToName() text, and the first equal member is
 * returned. Text that matches none of them yields E_ScreenInfoTopDisplay.None. The method keeps no
 * state between calls, so it can be called in any order.
 */
using System;
using Fentenor.Enums;
using Fentenor.Model;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : Fentenor.Plugin.Infrastructure.Base.ViewModelBase
    {

        /// <summary>
        /// The parameter must not be null, because ToString() is called on it straight away and
        /// would throw. Its result comes only from the text that ToString() gives: the whole text
        /// or its cut-down form must equal a member's ToName() text exactly. string.Equals(string)
        /// compares ordinally and is case-sensitive, so any difference in case, spacing or trailing
        /// characters falls through to None.
        /// </summary>
        private E_ScreenInfoTopDisplay GetTopScreenDisplayEnum(object parameter)
        {
            // Every branch below assigns this before any comparison reads it, so the compiler
            // accepts it without an initial value.
            string selectedText;

            // This holds the index of the first " (" in the text, or -1 if there is none. For the
            // text "Label (12)" it is 5, which is exactly the length of the part kept before the
            // count.
            int selectedTextAndCountPosition = parameter.ToString().IndexOf(" (");

            // The test is > 0 and not >= 0. A text that starts with " (" gives 0 and is left
            // whole, so the cut never produces an empty string. A text with no bracket gives -1
            // and also goes to the else branch.
            if (selectedTextAndCountPosition > 0) //A Count is included in the Text
            {
                // The two package summary labels are kept whole only when the full text equals
                // their name exactly. These checks sit inside the bracket branch, so they only
                // matter if those names hold " (" themselves. Without them, the cut below would
                // shorten such a name and it would no longer match the SUMMARYPACKAGE_STARTED and
                // SUMMARYPACKAGE_COMPLETED checks further down.
                if (parameter.ToString().Equals(E_ScreenInfoTopDisplay.SUMMARYPACKAGE_STARTED.ToName()))
                {
                    // The whole text, count part included, is kept so the exact
                    // SUMMARYPACKAGE_STARTED match further down still succeeds.
                    selectedText = parameter.ToString();
                }
                else if (parameter.ToString().Equals(E_ScreenInfoTopDisplay.SUMMARYPACKAGE_COMPLETED.ToName()))
                {
                    // The whole text is kept for the same reason, so the exact
                    // SUMMARYPACKAGE_COMPLETED match further down still succeeds.
                    selectedText = parameter.ToString();
                }
                else
                {
                    // Substring(0, n) keeps the first n characters, which is everything before the
                    // first " (". For "Label (12)", n is 5 and the result is "Label". Only the
                    // first occurrence counts, so "A (x) (3)" becomes "A", not "A (x)".
                    selectedText = parameter.ToString().Substring(0, selectedTextAndCountPosition);
                }
            }
            else
            {
                // This branch covers text with no " (" at all, or text whose " (" sits at index 0.
                // In both cases the text is compared unchanged.
                selectedText = parameter.ToString();
            }

            #region ScreenInfo

            // The checks run top to bottom, and each returns as soon as it matches. Order only
            // decides the result if two members share the same ToName() text, and then the earlier
            // check wins. A member that has no check here can never be returned and ends up as
            // None.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TASKSTATUS.ToName()))
            {
                return E_ScreenInfoTopDisplay.TASKSTATUS;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.AVERAGEGROUNDSPEED.ToName()))
            {
                return E_ScreenInfoTopDisplay.AVERAGEGROUNDSPEED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PERCENTCOVERAGE.ToName()))
            {
                return E_ScreenInfoTopDisplay.PERCENTCOVERAGE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LINEARMILESCOMPLETE.ToName()))
            {
                return E_ScreenInfoTopDisplay.LINEARMILESCOMPLETE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LINEARMILESREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.LINEARMILESREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.ACREAGEAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.ACREAGEAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.ACREAGECOMPLETED.ToName()))
            {
                return E_ScreenInfoTopDisplay.ACREAGECOMPLETED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.ACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.ACREAGEREMAINING;
            }
            // Each of these area-specific remaining names must match the whole text. A shorter
            // name that is a prefix of a longer one therefore never steals its match, whatever the
            // order of the checks.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.BOUNDARYACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.BOUNDARYACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SWATHACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.SWATHACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FARMACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.FARMACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLAGACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLAGACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FIELDACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.FIELDACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.CHANNELACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.CHANNELACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.NOFLYZONEACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.NOFLYZONEACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.NOSPRAYZONEACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.NOSPRAYZONEACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SEEDINGACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.SEEDINGACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SPRAYINGACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.SPRAYINGACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SPREADINGACREAGEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.SPREADINGACREAGEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PRODUCTAPPLIEDPERAREA.ToName()))
            {
                return E_ScreenInfoTopDisplay.PRODUCTAPPLIEDPERAREA;
            }
            // PRODUCTAPPLIED comes after PRODUCTAPPLIEDPERAREA. The test is equality, not
            // StartsWith, so a text equal to the per-area name has already returned above and
            // cannot reach this check, and the plain name still matches here.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.PRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLAGPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLAGPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FIELDPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.FIELDPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.CHANNELPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.CHANNELPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.NOFLYZONEPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.NOFLYZONEPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.NOSPRAYZONEPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.NOSPRAYZONEPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SEEDINGPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SEEDINGPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SPRAYINGPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SPRAYINGPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SPREADINGPRODUCTAPPLIED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SPREADINGPRODUCTAPPLIED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TIME.ToName()))
            {
                return E_ScreenInfoTopDisplay.TIME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.RUNTIMEACTIVE.ToName()))
            {
                return E_ScreenInfoTopDisplay.RUNTIMEACTIVE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.APPLICATIONSPEED.ToName()))
            {
                return E_ScreenInfoTopDisplay.APPLICATIONSPEED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PRELOADCALCULATIONS.ToName()))
            {
                return E_ScreenInfoTopDisplay.PRELOADCALCULATIONS;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PRELOADLOADLIMIT.ToName()))
            {
                return E_ScreenInfoTopDisplay.PRELOADLOADLIMIT;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.ESTIMATEDTIMEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.ESTIMATEDTIMEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.REQUIREDLITERSPERMIN.ToName()))
            {
                return E_ScreenInfoTopDisplay.REQUIREDLITERSPERMIN;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLOWRATEUSED.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLOWRATEUSED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLOWRATEREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLOWRATEREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.GPSMODEACTIVEUSED.ToName()))
            {
                return E_ScreenInfoTopDisplay.GPSMODEACTIVEUSED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.ASCENDINGGPSMODEUSED.ToName()))
            {
                return E_ScreenInfoTopDisplay.ASCENDINGGPSMODEUSED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SUMMARYSWATHSSUBMITTED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SUMMARYSWATHSSUBMITTED;
            }
            // When this name holds " (", the whole-text guard at the top of the method is the only
            // path that leaves it uncut, so it can reach this check intact. When it holds no " (",
            // the else branch already left it whole.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SUMMARYPACKAGE_STARTED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SUMMARYPACKAGE_STARTED;
            }
            // This works the same way as the started package check just above, relying on the
            // matching whole-text guard at the top.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SUMMARYPACKAGE_COMPLETED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SUMMARYPACKAGE_COMPLETED;
            }
            // These long summary names, like every name except the two package labels, are
            // compared only after the count cut. A member whose name contains " (" would be
            // shortened before reaching its check, so it needs a whole-text guard like the package
            // labels to match.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SUMMARYUNGROUPED_BOUNDARIES_IN_OVERAPPLIED_TREATMENTPLAN.ToName()))
            {
                return E_ScreenInfoTopDisplay.SUMMARYUNGROUPED_BOUNDARIES_IN_OVERAPPLIED_TREATMENTPLAN;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SUMMARYUNGROUPED_BOUNDARIES_IN_UNAPPLIED_TREATMENTPLAN.ToName()))
            {
                return E_ScreenInfoTopDisplay.SUMMARYUNGROUPED_BOUNDARIES_IN_UNAPPLIED_TREATMENTPLAN;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.GPS_MODE_SOLUTION.ToName()))
            {
                return E_ScreenInfoTopDisplay.GPS_MODE_SOLUTION;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLOWPERMIN.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLOWPERMIN;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLOWLOWERLIMIT.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLOWLOWERLIMIT;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.WALKIN_ACTIVE.ToName()))
            {
                return E_ScreenInfoTopDisplay.WALKIN_ACTIVE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FLOWUPPERLIMIT.ToName()))
            {
                return E_ScreenInfoTopDisplay.FLOWUPPERLIMIT;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.BOUNDARYREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.BOUNDARYREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SWATHLILBEFOREPASSES.ToName()))
            {
                return E_ScreenInfoTopDisplay.SWATHLILBEFOREPASSES;
            }
            // LILBEFOREPASSES and SWATHLILBEFOREPASSES differ only by a prefix. Exact equality
            // keeps them apart, so swapping these two checks would not change any result.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LILBEFOREPASSES.ToName()))
            {
                return E_ScreenInfoTopDisplay.LILBEFOREPASSES;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LILINPASSES.ToName()))
            {
                return E_ScreenInfoTopDisplay.LILINPASSES;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LILTOTAL.ToName()))
            {
                return E_ScreenInfoTopDisplay.LILTOTAL;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LILNEEDSTOBEDONE.ToName()))
            {
                return E_ScreenInfoTopDisplay.LILNEEDSTOBEDONE;
            }
            // This is the same situation as above: LILNEEDSTOBEDONE, checked just before, cannot
            // match a text meant for LILNEEDSTOBEDONEUSINGLOADSIZE, because the comparison is
            // exact rather than by prefix.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LILNEEDSTOBEDONEUSINGLOADSIZE.ToName()))
            {
                return E_ScreenInfoTopDisplay.LILNEEDSTOBEDONEUSINGLOADSIZE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SOLATPROCESSORPOWERUP.ToName()))
            {
                return E_ScreenInfoTopDisplay.SOLATPROCESSORPOWERUP;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.WINDSPEED.ToName()))
            {
                return E_ScreenInfoTopDisplay.WINDSPEED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.WINDDIRECTION.ToName()))
            {
                return E_ScreenInfoTopDisplay.WINDDIRECTION;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TEMPERATURE.ToName()))
            {
                return E_ScreenInfoTopDisplay.TEMPERATURE;
            }
            // The member identifiers here mix upper and lower case, but only their ToName() text
            // takes part in the comparison. The spelling of the identifier itself has no effect on
            // matching.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.AIMMSRelativeHumidity.ToName()))
            {
                return E_ScreenInfoTopDisplay.AIMMSRelativeHumidity;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.GPSMSLAltitude.ToName()))
            {
                return E_ScreenInfoTopDisplay.GPSMSLAltitude;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.HEIGHTABOVEGROUND.ToName()))
            {
                return E_ScreenInfoTopDisplay.HEIGHTABOVEGROUND;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.GPSHeading.ToName()))
            {
                return E_ScreenInfoTopDisplay.GPSHeading;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.CrossTrack.ToName()))
            {
                return E_ScreenInfoTopDisplay.CrossTrack;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SwathNumberAbsolute.ToName()))
            {
                return E_ScreenInfoTopDisplay.SwathNumberAbsolute;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.DISTANCETONEXTSWATH.ToName()))
            {
                return E_ScreenInfoTopDisplay.DISTANCETONEXTSWATH;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.DISTANCETOBOUNDARY.ToName()))
            {
                return E_ScreenInfoTopDisplay.DISTANCETOBOUNDARY;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LiquidPressurePrimaryBoom.ToName()))
            {
                return E_ScreenInfoTopDisplay.LiquidPressurePrimaryBoom;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TANKLEVEL.ToName()))
            {
                return E_ScreenInfoTopDisplay.TANKLEVEL;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LOADNUMBER.ToName()))
            {
                return E_ScreenInfoTopDisplay.LOADNUMBER;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.LOADSREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.LOADSREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FUELREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.FUELREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.ENGINEHOURS.ToName()))
            {
                return E_ScreenInfoTopDisplay.ENGINEHOURS;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SPRAYTIME.ToName()))
            {
                return E_ScreenInfoTopDisplay.SPRAYTIME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FERRYTIME.ToName()))
            {
                return E_ScreenInfoTopDisplay.FERRYTIME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TURNTIME.ToName()))
            {
                return E_ScreenInfoTopDisplay.TURNTIME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TOTALFLIGHTTIME.ToName()))
            {
                return E_ScreenInfoTopDisplay.TOTALFLIGHTTIME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.DISTANCEFLOWN.ToName()))
            {
                return E_ScreenInfoTopDisplay.DISTANCEFLOWN;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SwathWidth.ToName()))
            {
                return E_ScreenInfoTopDisplay.SwathWidth;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SWATHSCOMPLETED.ToName()))
            {
                return E_ScreenInfoTopDisplay.SWATHSCOMPLETED;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.SWATHSREMAINING.ToName()))
            {
                return E_ScreenInfoTopDisplay.SWATHSREMAINING;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PATTERNTYPE.ToName()))
            {
                return E_ScreenInfoTopDisplay.PATTERNTYPE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.CurrentJob.ToName()))
            {
                return E_ScreenInfoTopDisplay.CurrentJob;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.FIELDNAME.ToName()))
            {
                return E_ScreenInfoTopDisplay.FIELDNAME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.PRODUCTNAME.ToName()))
            {
                return E_ScreenInfoTopDisplay.PRODUCTNAME;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.APPLICATIONRATE.ToName()))
            {
                return E_ScreenInfoTopDisplay.APPLICATIONRATE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.TARGETRATE.ToName()))
            {
                return E_ScreenInfoTopDisplay.TARGETRATE;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.RATEDEVIATION.ToName()))
            {
                return E_ScreenInfoTopDisplay.RATEDEVIATION;
            }
            // The satellite count and differential age checks close the chain. A text that reaches
            // this point has failed every earlier comparison.
            if (selectedText.Equals(E_ScreenInfoTopDisplay.GPSSatelliteCount.ToName()))
            {
                return E_ScreenInfoTopDisplay.GPSSatelliteCount;
            }
            if (selectedText.Equals(E_ScreenInfoTopDisplay.DIFFERENTIALAGE.ToName()))
            {
                return E_ScreenInfoTopDisplay.DIFFERENTIALAGE;
            }

            // This is the fallback for any text that matched no check, such as an empty string, a
            // label with unexpected case or spacing, or a count format other than " (". Because it
            // is returned rather than thrown, the caller has to treat None as "no selection
            // recognised".
            return E_ScreenInfoTopDisplay.None;
            #endregion
        }
    }
}
