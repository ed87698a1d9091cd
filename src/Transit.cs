/*
 * Finds the moment a body reaches a wanted longitude by repeatedly moving the date of a working
 * chart built from the base chart's birth details and ayanamsha settings. GetResult calculates
 * that chart and starts ProcessNow, where each step has SetFactor turn the remaining arc into
 * minutes of time, SetTime apply them and the chart recalculate, until the body is within
 * tolerance or the step limit is reached. Step length mixes a per-body speed table, the speed
 * measured over the last step and the live speed, then CalibrateFactor damps overshoots.
 * DetectCrossOver and NotinZone keep the remaining arc continuous through 0/360, and all search
 * state lives in instance fields carried from step to step.
 */
using System;
using Calculator202x;
using Calculator202x.Calculator;

namespace HoroCalc202x
{
    using static HoroCalc202x.CalcManager;

    public class Transit
    {
        /// <summary>
        /// Longitude at the previous step, read by GetFactorSpeed and DetectCrossOver;
        /// GetFactorSpeed treats 0 as no previous step.
        /// </summary>
        double LastDegree = 0;
        /// <summary>
        /// Arc in minutes from the current longitude to the sought one, positive when the target
        /// lies ahead.
        /// </summary>
        double Difference = 0;
        /// <summary>
        /// Current step in minutes of time; a positive value moves the date forward.
        /// </summary>
        double Factor = 0;
        private PlanetEnu planet;
        double SoughtDeg = 0;
        /// <summary>
        /// Tolerance in minutes of arc, compared with the position multiplied by 60.
        /// </summary>
        double AccuNeeded = 0;
        /// <summary>
        /// Working chart whose date each step moves; GetResult returns it.
        /// </summary>
        public BasicAstroFactors GoPlanets;
        /// <summary>
        /// Reference chart: its position decides NegativeEffect and its date is the pivot
        /// DetectCrossOver compares against.
        /// </summary>
        private BasicAstroFactors OrigPlanet;
        /// <summary>
        /// ProcessNow stops checking once this passes 25, so one search takes at most 26 steps.
        /// </summary>
        int RecursionCounter = 0;
        /// <summary>
        /// Date before the latest step, used by CrossOverFactor to size its margin.
        /// </summary>
        DateTime LastDate;
        /// <summary>
        /// Previous step's Factor, which CalibrateFactor compares signs with to spot an overshoot.
        /// </summary>
        double LastFactor = 0;
        /// <summary>
        /// Set after the body wrapped through 0/360 during the search, so SetFactor keeps measuring
        /// from the shifted position until DetectCrossOver sees it come back.
        /// </summary>
        bool NotinZone = false;

        /// <summary>
        /// Minutes of time per degree of motion, multiplied with the remaining degrees to size a
        /// step.
        /// </summary>
        double PlSpeed = 0;
        /// <summary>
        /// The Calculation ctor takes no custom ayanamsha value, so it is copied over afterwards,
        /// only when the CUSTOM type is chosen.
        /// </summary>
        public Transit(PlanetEnu PlanetName, double WantedDeg, double AccuToMinute, BasicAstroFactors BasePlanets)
        {
            ClearEverything();
            Calculation Calc = new Calculation(BasePlanets.CalcBase.BirthDetails, BasePlanets.CalcBase.RahuKetuMode, BasePlanets.CalcBase.AyanType);
            if (Calc.AyanType == AyanamshName.CUSTOM)
            {
                Calc.CustomAyanamshVal = BasePlanets.CalcBase.CustomAyanamshVal;
            }
            GoPlanets = new BasicAstroFactors(Calc);
            OrigPlanet = BasePlanets;
            planet = PlanetName;
            SoughtDeg = WantedDeg;
            AccuNeeded = AccuToMinute;
            NotinZone = false;

        }
        public BasicAstroFactors GetResult()
        {
            // The working chart must be calculated at its starting date before the first step
            // reads positions from it.
            GoPlanets.CalcBase.Calculate();
            // Resetting the counter gives every GetResult call a fresh budget of steps.
            RecursionCounter = 0;
            ProcessNow();
            return GoPlanets;
        }
        private void ClearEverything()
        {
            LastDegree = 0;
            Difference = 0;
            Factor = 0;
            SoughtDeg = 0;
            AccuNeeded = 0;
            NotinZone = false;
            PlSpeed = 0;
            DegVal = 0;
        }
        private void ProcessNow()
        {
            // One step per call: size it, move the date, recalculate; then, while under the limit,
            // recurse if the body is still outside the tolerance. The chart is returned as reached
            // even when the limit stops the search.
            RecursionCounter++;
            SetFactor();
            SetTime();
            GoPlanets.CalcBase.Calculate();

            if (RecursionCounter <= 25)
            {
                var pp = GoPlanets.GetPlanetPos(planet);
                // Positions are compared in minutes of arc, where 21600 is a full circle.
                pp = pp * 60;

                // A target of 0 is met near either end of the circle: with AccuNeeded 2, a
                // position of 21599 or of 1 stops the search.
                if (SoughtDeg == 0)
                {
                    if (Math.Abs(pp - 21600) > AccuNeeded && pp > AccuNeeded)
                    {
                        ProcessNow();
                        return;
                    }
                }
                else if (SoughtDeg == 360)
                {
                    // For a target of 360 the search stops at or above 21600 - AccuNeeded, or at
                    // or below AccuNeeded once past the wrap.
                    if (pp < 21600 - AccuNeeded && pp > AccuNeeded)
                    {
                        ProcessNow();
                        return;
                    }
                }
                else if (Math.Abs(pp - (SoughtDeg * 60)) > AccuNeeded)
                {
                    // Other targets use a plain distance in minutes of arc, with no wrap taken
                    // into account.
                    ProcessNow();

                }
            }
        }

        /// <summary>
        /// Per-body step tuning. AverageSpeed and MaxSpeed are minutes of time per degree of
        /// motion, not degrees per day. ActualSpeedDistance is the remaining distance in degrees
        /// below which the live speed is used instead.
        /// </summary>
        private struct PlanetSpeedType
        {
            public double AverageSpeed;
            public double MaxSpeed;
            public double ActualSpeedDistance;
        }

        /// <summary>
        /// Returns the tuning row for a body. Bodies absent from the switch get all zeros, and
        /// CrossOverFactor divides by the truncated AverageSpeed, so a body being searched for
        /// needs a row whose AverageSpeed is at least 1.
        /// </summary>
        private static PlanetSpeedType PlanetSpeed(PlanetEnu PlanetName)
        {
            var result = new PlanetSpeedType();
            result.ActualSpeedDistance = 0;
            result.AverageSpeed = 0.0;
            result.MaxSpeed = 0.0;

            switch (PlanetName)
            {
                case PlanetEnu.Ascendant:
                    result.AverageSpeed = 3.5;
                    result.MaxSpeed = 5.0;
                    result.ActualSpeedDistance = 5;
                    break;
                case PlanetEnu.Sun:
                    result.AverageSpeed = 1450.0;
                    result.MaxSpeed = 5000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Mercury:
                    result.AverageSpeed = 1200.0;
                    result.MaxSpeed = 5000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Venus:
                    result.AverageSpeed = 1300.0;
                    result.MaxSpeed = 5000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Mars:
                    result.AverageSpeed = 1800.0;
                    result.MaxSpeed = 8000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Jupiter:
                    result.AverageSpeed = 9500.0;
                    result.MaxSpeed = 50000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Saturn:
                    result.AverageSpeed = 10000.0;
                    result.MaxSpeed = 40000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Moon:
                    result.AverageSpeed = 105.0;
                    result.MaxSpeed = 300.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Rahu:
                    result.AverageSpeed = 23000.0;
                    result.MaxSpeed = 60000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Ketu:
                    result.AverageSpeed = 23000.0;
                    result.MaxSpeed = 60000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Uranus:
                    result.AverageSpeed = 28000.0;
                    result.MaxSpeed = 60000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Neptune:
                    result.AverageSpeed = 50000.0;
                    result.MaxSpeed = 120000.0;
                    result.ActualSpeedDistance = 30;
                    break;
                case PlanetEnu.Pluto:
                    result.AverageSpeed = 50000.0;
                    result.MaxSpeed = 120000.0;
                    result.ActualSpeedDistance = 30;
                    break;
            }
            return result;
        }

        
        /// <summary>
        /// Sizes the next step: finds the remaining arc, picks a minutes-per-degree value from the
        /// table, the last step or the live speed, adjusts it by body and motion, multiplies the
        /// two into Factor and damps the result.
        /// </summary>
        private void SetFactor()
        {
            DegVal = GoPlanets.GetPlanetPos(planet);
            // DetectCrossOver runs before NotinZone is read and may clear it, so a body seen
            // coming back is measured from its raw position again in this same step.
            if (DetectCrossOver() || NotinZone)
            {
                // With the original position above the target the search runs back through 0, so
                // the position is shifted down (350 becomes -10); otherwise it is shifted up (5
                // becomes 365), keeping the arc to the target continuous.
                if (NegativeEffect)
                {
                    DegVal = -(360 - GoPlanets.GetPlanetPos(planet));
                }
                else
                {
                    DegVal = 360 + GoPlanets.GetPlanetPos(planet);
                }
                // The second call repeats the first check with unchanged inputs, so NotinZone is
                // switched on when a wrap was just found and left alone while already set.
                if (DetectCrossOver())
                {
                    NotinZone = !NotinZone;
                }

            }
            // Example: target 120° and position 118.5° give Difference 90 minutes of arc.
            Difference = (SoughtDeg - DegVal) * 60;
            // On the first step, or after a step that did not move the body, there is no measured
            // speed, so the table average is used.
            if (Factor == 0 || DegVal == LastDegree)
                PlSpeed = PlanetSpeed(planet).AverageSpeed;
            else
                PlSpeed = GetFactorSpeed();
            double speedCalculatedMins;
            double maxSpeed = PlanetSpeed(planet).MaxSpeed;
            double distance = PlanetSpeed(planet).ActualSpeedDistance;

            // Value derived from the chart's live motion as 60 over its absolute speed.
            speedCalculatedMins = Math.Abs(60d / GoPlanets.GetPlanetSpeed(planet));
            // Within ActualSpeedDistance degrees of the target this live-derived value replaces
            // the table or measured one.
            if (Math.Abs(Difference / 60d) < distance) //increase accuracy
            {
                PlSpeed = speedCalculatedMins;
                if (GoPlanets.GetPlanetSpeed(planet) < 0)
                {
                    PlSpeed = Math.Abs(speedCalculatedMins);
                }
            }
            



            // A value above MaxSpeed is pulled back: bodies other than Saturn, Jupiter and Mars
            // fall to the average near the target and to the mean of live value and average
            // farther out; those three always take that mean.
            if (PlSpeed > maxSpeed)
            {
                if (planet != PlanetEnu.Saturn && planet != PlanetEnu.Jupiter && planet != PlanetEnu.Mars)
                {
                    if (Math.Abs(Difference / 60d) < distance)
                        PlSpeed = PlanetSpeed(planet).AverageSpeed;
                    else
                        PlSpeed = (speedCalculatedMins + PlanetSpeed(planet).AverageSpeed) / 2;
                }
                else
                {
                    PlSpeed = (speedCalculatedMins + PlanetSpeed(planet).AverageSpeed) / 2;
                }
            }

            // While the live speed is negative, bodies other than Saturn, Jupiter and Mars get the
            // same choice; the three take live value plus average near the target and keep their
            // value farther out.
            if (GoPlanets.GetPlanetSpeed(planet) < 0)
            {
                if (planet != PlanetEnu.Saturn && planet != PlanetEnu.Jupiter && planet != PlanetEnu.Mars)
                {
                    if (Math.Abs(Difference / 60d) < distance)
                        PlSpeed = PlanetSpeed(planet).AverageSpeed;
                    else
                        PlSpeed = (speedCalculatedMins + PlanetSpeed(planet).AverageSpeed) / 2;
                }
                else
                {
                    if (Math.Abs(Difference / 60d) < distance)
                        PlSpeed = speedCalculatedMins + PlanetSpeed(planet).AverageSpeed;
                }
            }


            // Every body except Mars is then capped at MaxSpeed.
            if (planet != PlanetEnu.Mars)
                if (PlSpeed > maxSpeed)
                    PlSpeed = maxSpeed;
            

            // A retrograde body other than the nodes within 120 minutes of arc of the target gets
            // twice the minutes per degree, doubling the step.
            if (planet != PlanetEnu.Rahu && planet != PlanetEnu.Ketu)
                if (GoPlanets.GetPlanetDirection(planet) == DirRetro.Retrograde)
                    if (Math.Abs(Difference) <= 120)
                        PlSpeed *= 2;
                    
            

            // A value below 1 is replaced by the measured speed, then by the average if that gives
            // 0, and for Mercury also if still below 1.
            if (PlSpeed < 1) //This is to keep it working in the retro values
                PlSpeed = GetFactorSpeed();
            if (PlSpeed == 0)
                PlSpeed = PlanetSpeed(planet).AverageSpeed;

            if (PlSpeed < 1 && planet == PlanetEnu.Mercury) 
                PlSpeed = PlanetSpeed(planet).AverageSpeed;

            // Difference already used the shifted value; only the stored LastDegree falls back to
            // the raw position here.
            if (DegVal < 0 || DegVal > 360)
            {
                DegVal = GoPlanets.GetPlanetPos(planet);
            }

            // Remaining degrees times minutes per degree gives minutes of time: 90 minutes of arc
            // at 1450 gives 1.5 × 1450 = 2175.
            Factor = Difference / 60.0 * PlSpeed;
            
            CalibrateFactor();

            // For the nodes the sign is flipped, so a target ahead in longitude is sought by
            // moving the date back.
            if (planet == PlanetEnu.Ketu || planet == PlanetEnu.Rahu)
            {
                Factor = (-Factor);
            }
            // Saved before SetTime moves the date, so at the next step GetFactorSpeed compares
            // positions across this step and CrossOverFactor sees a time gap equal to its length.
            LastDegree = DegVal;
            LastDate = GoPlanets.CalcBase.BirthDetails.GetBirthDate();

        }

        double DegVal = 0;

        /// <summary>
        /// Damps the step. The Ascendant uses its own banded table; other bodies halve a step whose
        /// sign differs from the previous one, which means the target was overshot: a step of 40
        /// after -80 becomes 20.
        /// </summary>
        public void CalibrateFactor()
        {
            if (planet == PlanetEnu.Ascendant)
                CalibrateAscFactor();
            else
            {
                // Once a previous step exists, only a negative fraction of a minute is widened to
                // -1; positive fractions are raised to 1 only on the first step.
                if (LastFactor != 0)
                {
                    if (Factor > 0 && LastFactor <= 0)
                    {
                        Factor /= 2;
                    }
                    else if (Factor <= 0 && LastFactor > 0)
                    {
                        Factor /= 2;

                    }
                    else if (Factor < 0 && Factor > -1) //Shortest time in minutes
                    {
                        Factor = -1;
                    }


                }
                else if (Factor < 0 && Factor > -1) //Shortest time in minutes
                {
                    Factor = -1;
                }
                else if (Factor > 0 && Factor < 1)
                {
                    Factor = 1;
                }
                // The damped value is stored, so the next comparison is against what was actually
                // applied.
                LastFactor = Factor;
            }
        }

        /// <summary>
        /// Replaces a step shorter than 3 minutes with a fixed fraction of a minute by band,
        /// keeping its sign: 1.4 becomes 0.06 and -0.3 becomes -0.007. A step of exactly 0 becomes
        /// -0.0005, and 3 or more is left alone.
        /// </summary>
        private void CalibrateAscFactor()
        {
            if (Math.Abs(Factor) < 0.1)
            {
                if (Factor > 0)
                {
                    Factor = 0.0005;
                }
                else
                {
                    Factor = -0.0005;
                }
            }
            else if (Math.Abs(Factor) < 0.5)
            {
                if (Factor > 0)
                {
                    Factor = 0.007;
                }
                else
                {
                    Factor = -0.007;
                }

            }
            else if (Math.Abs(Factor) < 1)
            {
                if (Factor > 0)
                {
                    Factor = 0.03;
                }
                else
                {
                    Factor = -0.03;
                }
            }
            else if (Math.Abs(Factor) < 2)
            {
                if (Factor > 0)
                {
                    Factor = 0.06;
                }
                else
                {
                    Factor = -0.06;
                }

            }
            else if (Math.Abs(Factor) < 3)
            {
                if (Factor > 0)
                {
                    Factor = 0.08;
                }
                else
                {
                    Factor = -0.08;
                }
            }
        }

        /// <summary>
        /// Measures minutes of time per degree over the last step, using Factor while it still
        /// holds that step's length: moving 0.5° in 720 minutes is 30/720 minutes of arc per
        /// minute, and 60 over that is 1440. Returns 0 while LastDegree is 0.
        /// </summary>
        private double GetFactorSpeed()
        {
            double CalcSpeed = 0;
            if (LastDegree != 0)
            {
                CalcSpeed = ((LastDegree - DegVal) * 60) / Factor;
                CalcSpeed = Math.Abs(60 / CalcSpeed);
            }
            return CalcSpeed;
        }
        /// <summary>
        /// Reports a wrap through 0/360: a jump larger than CrossOverFactor against the expected
        /// direction, with the date on the search side of the original. While NotinZone is set it
        /// returns false and instead clears the flag once the position moves back by that margin.
        /// </summary>
        private bool DetectCrossOver()
        {
            if (NotinZone == true)
            {
                if (!NegativeEffect)
                {
                    if (GoPlanets.GetPlanetPos(planet) > LastDegree + CrossOverFactor && GoPlanets.CalcBase.BirthDetails.GetBirthDate() > OrigPlanet.CalcBase.BirthDetails.GetBirthDate())
                    {
                        NotinZone = false;
                    }
                }
                else
                {
                    if (GoPlanets.GetPlanetPos(planet) < LastDegree - CrossOverFactor && GoPlanets.CalcBase.BirthDetails.GetBirthDate() < OrigPlanet.CalcBase.BirthDetails.GetBirthDate())
                    {
                        NotinZone = false;
                    }

                }
            }
            else
            {
                if (NegativeEffect)
                {
                    if (GoPlanets.GetPlanetPos(planet) > LastDegree + CrossOverFactor && GoPlanets.CalcBase.BirthDetails.GetBirthDate() < OrigPlanet.CalcBase.BirthDetails.GetBirthDate())
                    {
                        return true;
                    }

                }
                else
                {
                    if (GoPlanets.GetPlanetPos(planet) < LastDegree - CrossOverFactor && GoPlanets.CalcBase.BirthDetails.GetBirthDate() > OrigPlanet.CalcBase.BirthDetails.GetBirthDate())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The margin in degrees: the minutes since the last step over the average minutes per
        /// degree, kept between 90 and 150.
        /// </summary>
        private int CrossOverFactor
        {
            get
            {
                int TimeDifference = (int)Math.Abs(GoPlanets.CalcBase.BirthDetails.GetBirthDate().Subtract(LastDate).TotalMinutes);
                int AvgSpeed = (int)PlanetSpeed(planet).AverageSpeed;

                // Integer division: the Sun 14400 minutes after the last step gives 14400 / 1450 =
                // 9, which is raised to 90.
                int retVal = TimeDifference / AvgSpeed;


                if (planet == PlanetEnu.Mercury)
                {
                    if (retVal < 90)
                        retVal = 90;
                    if (retVal > 150)
                        retVal = 150;
                }
                else
                {
                    // Other bodies raise only quotients below 60, so values from 60 to 89 pass
                    // unchanged.
                    if (retVal < 60)
                        retVal = 90;
                    if (retVal > 150)
                        retVal = 150;

                }

                return retVal;

            }
        }
        /// <summary>
        /// True when the original chart has the body past the sought degree, which SetFactor and
        /// DetectCrossOver treat as a search running back through 0.
        /// </summary>
        private bool NegativeEffect
        {
            get
            {
                if (OrigPlanet.GetPlanetPos(planet) > SoughtDeg)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// Applies the step to the working chart's date; a negative Factor moves it back.
        /// ProcessNow recalculates the chart afterwards.
        /// </summary>
        private void SetTime()
        {
            var DT = GoPlanets.CalcBase.BirthDetails.GetBirthDate();
            DT = DT.AddMinutes(Factor);
            GoPlanets.CalcBase.BirthDetails.SetBirthDate(DT);
        }
    }
}
