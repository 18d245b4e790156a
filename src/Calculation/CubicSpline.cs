using System;

namespace Zennofen.SpectrumViewer.Calculation
{
    /// <summary>
    /// Cubic spline interpolation for one-dimensional data
    /// </summary>
    /// <remarks>
    /// Based on the methods in the Numerical Recipes books, containing many hundreds of mathematical methods relating
    /// to numerically intensive application.
    /// </remarks>
    public class CubicSpline
    {
        #region Private fields

        /// <summary>Discrete x-values for which there are corresponding y-values as part of the data set to be interpolated.</summary>
        private double[] xData;

        /// <summary>Discrete y-values making up the data set to be interpolated.</summary>
        private double[] yData;

        /// <summary>Second-derivative (rate-of-change-of-gradient) values, calculated from the (xData,yData) discrete data points.</summary>
        /// <remarks>Used in the follow-on calculation(s) for interpolation.</remarks>
        private double[] secondDerivative;

        #endregion

        #region Public methods

        /// <summary>
        /// Construct a new object of this type
        /// </summary>
        public CubicSpline()
        {
            // Nothing to do in the constructor here
        }

        /// <summary>
        /// Set up the input (x,y) discrete data points that will underpin the interpolation calculation, and perform necessary preliminary calculations.
        /// </summary>
        /// <param name="x">Set of discrete x input values</param>
        /// <param name="y">Set of corresponding discrete y input values</param>
        /// <remarks>
        /// The input x array must be in either ascending or descending order.  If in descending order then both the x array and the corresponding
        /// y array will be reversed in place into ascending order.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Thrown if the input x and y arrays are not the same length, contain fewer than four points, or the x array is not strictly ordered</exception>
        public void Initialise(double[] x, double[] y)
        {

            #region Error checking/handling of the method arguments

            if (x.Length != y.Length)
            {
                throw new ArgumentException("The x and y input arrays must have the same length.");
            }

            // CalculateSplines reads index 1 and length - 2, and the order checks read x[1], so at
            // least four points are needed.
            if (x.Length < 4)
            {
                throw new ArgumentException("The input data arrays must contain at least four points.");
            }

            // At this point we know there are at least four pairs of xy points to process.  Establish their current
            // sort order.  If they are in descending order then reverse them into ascending order.
            // ... first check for ascending/descending order.
            if (x[0] > x[1])
            {
                // Both arrays are reversed in place, so the caller's arrays are changed. This
                // happens before the order check below, so an input that then fails that check is
                // still left reversed.
                Array.Reverse(x);
                Array.Reverse(y);
            }

            // Then check for random order: every x value must be strictly greater than the one before it.
            for (int loop = 0; loop < x.Length - 1; loop++)
            {
                // Equal neighbouring x values are rejected here as well. A zero-width interval
                // would otherwise divide by zero in CalculateSplines and Interpolation.
                if (x[loop + 1] <= x[loop])
                {
                    // So neither ascending or descending order, so must be random:  not supported here.
                    throw new ArgumentException("The input x array cannot be in random order.");
                }
            }
            #endregion

            #region Protect against outside interference of the input/discrete data, by copying to class-wide arrays

            // Makes our own private copies of the x and y arrays for use in further calculations;  not a good idea to deal
            // in the caller's arrays directly since we have reversed the order if initially supplied in descending order.
            xData = new double[x.Length];
            yData = new double[x.Length];
            // Copies are taken after any reversal, so the stored data is always ascending. Later
            // changes to the caller's arrays do not affect the spline.
            Array.Copy(x, xData, x.Length);
            Array.Copy(y, yData, y.Length);
            #endregion

            // The second derivatives must be computed after xData and yData are set, because
            // CalculateSplines reads only the private copies.
            CalculateSplines();
        }

        /// <summary>
        /// Interpolate a y value for the given x data value (from the data set exposed in the constructor)
        /// </summary>
        /// <param name="xValue">The given x value for which to interpolate</param>
        /// <returns>Interpolated y value for the given x</returns>
        /// <remarks>
        /// Intended for repetitive single x value convenience of use.
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has not yet been initialised</exception>
        /// <exception cref="System.ArgumentException">Thrown if the x data value is outside the limits of the data set values</exception>
        public double Interpolate(double xValue)
        {
            // All three arrays are set together by Initialise and cleared together by Clear, so
            // any null means the object is not ready.
            if (xData == null || yData == null || secondDerivative == null)
            {
                throw new InvalidOperationException("The cubic spline object has not been initialised.");
            }

            // The range is checked against the ascending copy, so xData[0] is the minimum and the
            // last entry is the maximum. The end points themselves are allowed.
            if (xValue < xData[0])
            {
                throw new ArgumentException("The x value at which to interpolate is below the range of possible values.");
            }

            if (xValue > xData[xData.Length - 1])
            {
                throw new ArgumentException("The x value at which to interpolate is above the range of possible values.");
            }

            // The work:
            return Interpolation(xValue);
        }

        /// <summary>
        /// Interpolate a set of y values for the given set of x data values (from the data set exposed in the constructor)
        /// </summary>
        /// <param name="xValues">The given set of x values for which to interpolate</param>
        /// <returns>A corresponding set of interpolated y values for the given x values</returns>
        /// <remarks>
        /// The input xValues array may be in ascending or descending order, or in random order.
        /// 
        /// Intended for once-only convenience of use, because an optimised approach is used to interpolate for all
        /// supplied x values.  This approach works when the input array of x values is passed in as either ascending
        /// (or descending) x values.  The corresponding y values are in the same order.  If random x values are
        /// supplied then an unoptimised and slower search method of performing lookups is used.
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">Thrown if the object has not yet been initialised</exception>
        /// <exception cref="System.ArgumentException">Thrown if any of the x data values are outside the limits of the data set values</exception>
        public double[] Interpolate(double[] xValues)
        {
            if (xData == null || yData == null || secondDerivative == null)
            {
                throw new InvalidOperationException("The cubic spline object has not been initialised.");
            }

            // Every value is checked before any work is done, so one out-of-range value rejects
            // the whole call with no partial result.
            foreach (double x in xValues)
            {
                if (x < xData[0] || x > xData[xData.Length - 1])
                {
                    throw new ArgumentException("Not all the x values at which to interpolate are within the range of possible values.");
                }
            }

            double[] yValues = new double[xValues.Length];

            // Is the input xValue array in ascending (or descending order)?  If yes (or descending) then we can exploit
            // the significantly faster search method in the looping code, below
            bool descendingOrder = false;
            // Only the first pair decides the direction. A later inconsistency is caught by the
            // order scan below. A single x value, or none, has no direction.
            if (xValues.Length > 1 && xValues[1] < xValues[0])
            {
                // This reverses the caller's array in place. It is reversed back at the end, so
                // the caller sees the same order on return, together with the matching yValues.
                Array.Reverse(xValues);
                descendingOrder = true;	// Needed in the event that we need to manually reverse the output array at the end of this method
            }

            // then check for random order: every x value must be strictly greater than the one before it.
            // One x value or none takes the per-value path, as the sweep below reads xValues[0].
            bool randomOrder = xValues.Length < 2;	// Set to true if we detect a random order in the x array
            for (int loop = 0; loop < xValues.Length - 1; loop++)
            {
                // Repeated x values also count as random order. They then take the per-value
                // binary search path, which handles them correctly.
                if (xValues[loop + 1] <= xValues[loop])
                {
                    // So neither ascending or descending order, so must be random:  Not a problem for us, we just use
                    // a slower (brute force) search method within the x-array to what to interpolate.
                    randomOrder = true;	// Needed in the conditional selection, just below
                    break;
                }
            }

            if (randomOrder)
            {
                // In random order: use the unoptimised/brute force lookup method to interpolate for each x-value:
                for (int loop = 0; loop < xValues.Length; loop++)
                {
                    // Each value gets its own binary search, costing log n per value instead of a
                    // single forward sweep.
                    yValues[loop] = Interpolation(xValues[loop]);
                }
            }
            else
            {
                #region Code from Numerical Methods 2nd Edition: file spline.cpp, method splint
                // OK, ascending or descending order so we can apply much faster (!) look up criteria when finding each x
                // value's matching lower and upper discrete data points (from within our underlying data set).

                /*
                 Numerical recipe:

                    Given the arrays xData[1..n] and yData[1..n], which tabulate a function (with the xData,,,i in order), and given
                    the array y2a[1..n], which is the output from spline, and given a value of x, this routine returns
                    a cubic-spline interpolated values y.
                */

                // This 'look up' method is relatively quick and applies if and only if the array items are in ascending order
                // (meaning that we can proceed progressively through the x array).

                // First find lower index bracket on the first x data vector item:
                int lowIndex = 0;
                // This is a one-off bisection to place the first (smallest) x. After that, the
                // sweep below only moves forward.
                int highIndex = xData.Length - 1;

                while (highIndex - lowIndex > 1)
                {
                    // The midpoint is taken with a shift, which is halving for these non-negative
                    // indexes. For example, low 0 and high 4 give mean 2.
                    int mean = (highIndex + lowIndex) >> 1;
                    if (xData[mean] > xValues[0])
                    {
                        highIndex = mean;
                    }
                    else
                    {
                        lowIndex = mean;
                    }
                }

                // Then increment the indexes, if and only if the x value for which to interpolate is beyond the current
                // high index bounding x value.  This will give tight bounds for x values for which to interpolate.
                // The whole of this 'method' dependent upon the the x array being in ascending order.
                int loop = 0;
                while (loop < xValues.Length)
                {
                    // The sweep only steps right while xValue is past the upper knot. This is what
                    // relies on ascending xValues: a smaller later value would keep a bracket that
                    // is too far right.
                    while ((lowIndex < xData.Length - 1) && (xValues[loop] > xData[lowIndex + 1]))
                    {
                        // Need to sweep right a little bit along the x values for a tighter bounding of the x value for which to interpolate:
                        // Increment the lower and higher
                        lowIndex++;
                        highIndex++;

                        // Check to see that we're not over-hanging the right-hand limit of the x data: this would cause a division by zero
                        // in the driver; very hard to trace this kind of crash, albeit moderately easily avoided.
                        if (highIndex == xData.Length)
                        {
                            // This stops highIndex from walking one past the last knot, which
                            // would read outside xData.
                            break;
                        }
                    };

                    // The range check above keeps x at or below the last knot, so this exit ends
                    // the loop early only in the overhang case. Any entries left unfilled stay at
                    // 0.0.
                    if ((highIndex == xData.Length) || (xValues[loop] > xData[xData.Length - 1]))
                    {
                        // Can't handle this:  exit from the loop with no further calculation.
                        break;
                    }

                    // OK:  Cracking on:  proceed with the calculation for the given xValue.
                    // This is the final calculation: run often.  Algorithm taken from the Numerical Recipes (splint):
                    double yValue = Interpolation(xValues[loop], lowIndex, highIndex);

                    yValues[loop] = yValue;

                    // Next xValue:
                    loop++;
                };

                #endregion
            }

            // And return the caller's array (notice we did some in-place array reversals, also, if the caller passed descending x values):
            if (descendingOrder)
            {
                // The inputs are restored and the outputs reordered, so yValues[i] matches the
                // caller's original xValues[i].
                Array.Reverse(xValues);
                Array.Reverse(yValues);
            }

            return yValues;
        }

        /// <summary>
        /// Clears out the properties (x and y data, etc) of the object, preparing it for re-use.
        /// </summary>
        /// <remarks>
        /// Releases the private caches that underpin the main part of the calculation; the object must be initialised again before use.
        /// </remarks>
        public void Clear()
        {
            // Clearing all three arrays makes both Interpolate overloads throw
            // InvalidOperationException until Initialise is called again.
            xData = null;
            yData = null;
            secondDerivative = null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Calculate the second-derivative data set that is required during/within the interpolation routines to follow
        /// </summary>
        /// <remarks>
        /// This method runs through the supplied set of x and y values, and performs an intense calculation of second derivative (rate-of-change-of-gradient)
        /// values over the entire x data set.
        /// </remarks>
        private void CalculateSplines()
        {
            // Establish the length of the input arrays: i.e. number of rows of data.  
            int length = xData.Length;

            // Create the array of second-derivatives that represents the working cache of data for the underlying method to come:
            secondDerivative = new double[length];

            // Some first-row and last-row specific variables first:
            double derivative0 = (yData[1] - yData[0]) / (xData[1] - xData[0]);
            // This is the slope of the last segment. It serves as the end-point gradient for the
            // upper boundary condition.
            double derivativen = (yData[length - 1] - yData[length - 2]) / (xData[length - 1] - xData[length - 2]);            

            // Based upon code from Numerical Recipes:
            double dxLow, dxHigh, z, b, derivativeN;
            // This holds the right-hand side during forward elimination. It has length - 1 entries
            // because the last row is solved separately below.
            double[] tempWorkingSpace = new double[length - 1];	// Call it 'U' in derivation text
            // The start slope is set to the first segment's own slope, so the lower end is clamped
            // to that gradient. The zero-second-derivative branch is taken only when that slope
            // exceeds 0.99e30.
            if (derivative0 > .99e30)
            {
                // Natural cubic spline, with zero second derivatives on the lower-boundary only
                secondDerivative[0] = tempWorkingSpace[0] = 0.0;
            }
            else
            {
                // The -0.5 and the value below are the first row of the clamped-end equations.
                secondDerivative[0] = -0.5;
                dxLow = xData[1] - xData[0];
                tempWorkingSpace[0] = (3.0 / dxLow) * ((yData[1] - yData[0]) / dxLow - derivative0);
            }

            // Lower limit on the loop:  the lower boundary:
            for (int row = 1; row < length - 1; row++)
            {
                // dxLow is the width of the left interval. dxHigh spans both intervals around this
                // row, so z is the left interval's share of that span, and lies between 0 and 1
                // for ascending x.
                dxLow = xData[row] - xData[row - 1];
                dxHigh = xData[row + 1] - xData[row - 1];

                // Fractional distance on the either side of the middle of the equations spanning three rows (just for focus on smaller number of variables):
                z = dxLow / dxHigh;

                // Focussed term allows for pre-emption of smaller necessary calculation
                b = z * secondDerivative[row - 1] + 2.0;
                // This is the forward sweep of the tridiagonal solve. secondDerivative temporarily
                // holds the elimination factor for each row, and the back-substitution below
                // overwrites it with the real second derivative.
                secondDerivative[row] = (z - 1.0) / b;
                tempWorkingSpace[row] = (yData[row + 1] - yData[row]) / (xData[row + 1] - xData[row]) - (yData[row] - yData[row - 1]) / dxLow;
                // Each row's working value depends on the previous row's value, so this loop must
                // run in ascending order.
                tempWorkingSpace[row] = (6.0 * tempWorkingSpace[row] / dxHigh - z * tempWorkingSpace[row - 1]) / b;
            }

            // The same rule applies at the upper end, using the last segment's slope. The clamped
            // branch below is the normal path, and the natural-spline branch only runs for slopes
            // above 0.99e30.
            if (derivativen > .99e30)
            {
                // Natural cubic spline, with zero second derivatives on the upper boundary only
                derivativeN = z = 0.0;
            }
            else
            {
                // These values mirror the lower clamped-end row and close the system at the top
                // row.
                derivativeN = 0.5;
                dxLow = xData[length - 1] - xData[length - 2];
                z = 3.0 / dxLow * (derivativen - (yData[length - 1] - yData[length - 2]) / dxLow);
            }

            // Maintain our explicit temporary cache (tempWorkingSpace) as efficiently as possible:
            secondDerivative[length - 1] = (z - derivativeN * tempWorkingSpace[length - 2]) / (derivativeN * secondDerivative[length - 2] + 1.0);

            for (int row = length - 2; row >= 0; row--)
            {
                // This is the back-substitution pass of the tridiagonal solve. It must run from
                // the top row down, because each row needs the finished value of the row above it.
                secondDerivative[row] = secondDerivative[row] * secondDerivative[row + 1] + tempWorkingSpace[row];
            }
        }

        /// <summary>
        /// Interpolate a single y value from within the data set (x,y) given an already sanitised x data point
        /// </summary>
        /// <param name="xValue">Given x value within the valid limits of the input x and y points.</param>
        /// <returns>Interpolated y data value</returns>
        /// <remarks>
        /// Depending on the given x value, this method will search within the datset for suitable lower and higher bounds and then will invoke a common
        /// interpolation routine using those bounds.
        /// </remarks>
        private double Interpolation(double xValue)
        {
            // Set up the indexes for the lower (assumed) index on the x to take the value of zero, and to perform a binary
            // search on the input x values to find the corresponding (x,y) points from within the input arrays.
            // The high index is initially set to the top of the input x vector table.
            int lowIndex = 0;
            // Bisection keeps xData[lowIndex] <= xValue < xData[highIndex] where it can. When
            // xValue equals the last knot, it ends with the last interval, where highInterval = 1.
            int highIndex = xData.Length - 1;

            // Bi-section halving approach to find the correct bounding values to interpolate from:  log n time to the solution:
            while (highIndex - lowIndex > 1)
            {
                int mean = (highIndex + lowIndex) >> 1;
                if (xData[mean] > xValue)
                {
                    highIndex = mean;
                }
                else
                {
                    lowIndex = mean;
                }
            }

            return Interpolation(xValue, lowIndex, highIndex);
        }

        /// <summary>
        /// Interpolate a single y value from within the data set (x,y) given an already sanitised x data point and the pre-found bounded indexes within
        /// those data set points.
        /// </summary>
        /// <param name="xValue">Given x value within the valid limits of the input x and y points.</param>
        /// <param name="lowIndex">Lower x data point</param>
        /// <param name="highIndex">Higher x data point</param>
        /// <returns>Interpolated y data value</returns>
        /// <remarks>
        /// This method should be used whenever possible as opposed to the vanilla single-method (that will search the x data range) when/if the caller
        /// knows/can establish in advance the bounding x point in the data set.
        /// </remarks>
        private double Interpolation(double xValue, int lowIndex, int highIndex)
        {
            // A precalculated denominator that defines the interval for which to find the x and y values.  Protect against the case where two
            // or more entries in the x array are of the same value.  
            double dx = xData[highIndex] - xData[lowIndex];
            // Initialise only accepts strictly increasing x, so this only guards against being
            // called with bad indexes or on altered data.
            if (dx == 0.0)
            {
                // Major:  the x array is unsuitable for a robust calculation; bale out with a message to that effect:
                throw new InvalidOperationException("Unable to interpolate.  The bounding x values are identical.");
            }

            // Employing the second derivative data that has already been calculated, find a finessed interval 'A' and 'B' that define the
            // divergence of the target xValue from the adjacent (lower and upper index) x-data points:
            double lowInterval = (xData[highIndex] - xValue) / dx;
            double highInterval = (xValue - xData[lowIndex]) / dx;

            // This is the standard cubic spline form. It is a linear blend of the two y values
            // plus a curvature correction from the two second derivatives. For example, xData 2
            // and 4 with xValue 2.5 give dx = 2, lowInterval = 0.75 and highInterval = 0.25. The
            // two weights always sum to 1, and the correction is zero at either knot.
            double returnValue = lowInterval * yData[lowIndex] + highInterval * yData[highIndex] +
                ((lowInterval * lowInterval * lowInterval - lowInterval) * secondDerivative[lowIndex] + (highInterval * highInterval * highInterval - highInterval) *
                secondDerivative[highIndex]) * (dx * dx) / 6.0;

            return returnValue;
        }
        #endregion

    }
}
