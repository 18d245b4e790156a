using System;
using System.Linq;

namespace Zennofen.SpectrumViewer.Calculation
{
    /// <summary>
    /// A class for smoothing ordered data with a variable length convoluting window using
    /// the Savitsky-Golay fit.
    /// </summary>
    /// <remarks>
    /// <para>The implementation of Savitsky-Golay fit is highly efficient as it makes use of
    /// the properties of Savitsky-Golay fit and the fact that polynomial fit is a linear fit.
    /// The implementation will allow for optimized vectorization by advanced compilers.</para>
    /// <para> The original paper can be found here:
    /// http://pubs.acs.org/doi/abs/10.1021/ac60214a047</para>
    /// <para>The derivative function is based on "Apply Fourth Derivative to Data",
    /// available at http://www.wavemetrics.com/products/igorpro/dataanalysis/signalprocessing/derivativestepsize.html</para>
    /// </remarks>
    public static class SavitskyGolay
    {
        /// <summary>
        /// Smooths the given data using the Savitsky-Golay smoothing algorithm.
        /// </summary>
        /// <param name="data">The data to be smoothed.</param>
        /// <param name="windowSize">The window size, in number of data points. It should be odd.</param>
        /// <param name="polynomialOrder">The polynomial order that will be used to fit the data.</param>
        public static void Smooth(double[] data, int windowSize, int polynomialOrder)
        {
            if (windowSize < 3)
            {
                throw new ArgumentException("The smoothing window size cannot be less than three points.");
            }
            else if (windowSize > data.Length)
            {
                throw new ArgumentException("The window size cannot be greater than the number of points.");
            }
            else if ((windowSize & 1) == 0)
            {
                throw new ArgumentException("The smoothing window size must be an odd number.");
            }

            if (polynomialOrder < 2)
            {
                throw new ArgumentException("The polynomial order cannot be less than two.");
            }
            else if (polynomialOrder >= windowSize)
            {
                throw new ArgumentException("The polynomial order must be less than the size of the smoothing window.");
            }

            // The convolution reads from this copy, so values that have already been smoothed are
            // never fed back into later points.
            double[] tempData = (double[])data.Clone();
            double[] coefficients = new double[windowSize];

            // Weights for offset n are stored at index (count - n) % count, so offset 0 is at 0,
            // negative offsets at 1..left, and positive offsets wrap to the end of the array.
            CalculateCoefficients(coefficients, windowSize, windowSize / 2, windowSize / 2, 0, polynomialOrder);
            // Reversing both halves puts the weight for offset j at j + radius. With a window of 5
            // the order becomes offsets -2, -1, 0, 1, 2.
            ReorderCoefficients(coefficients, windowSize, windowSize / 2, windowSize / 2);

            // Equals windowSize / 2 for odd sizes. A window of 7 gives a radius of 3.
            int radius = (windowSize - 1) >> 1;
            //convolute edges with smaller windows when point is close to the edge
            //start of the array
            for (int i = 0; i < radius; i++)
            {
                data[i] = 0d;
                double sum = 0d;
                for (int j = -radius; j <= radius; j++)
                {
                    if (i + j >= 0)
                    {
                        data[i] += tempData[i + j] * coefficients[j + radius];
                        sum += coefficients[j + radius];
                    }
                }
                data[i] /= sum;
            }

            //convolute middle part of array with full convolution
            for (int i = radius; i < data.Length - radius; i++)
            {
                data[i] = 0d;
                for (int j = -radius; j <= radius; j++)
                {
                    data[i] += tempData[i + j] * coefficients[j + radius];
                }
            }

            //convolute with smaller windows when point is close to the edge
            //end of the array
            for (int i = data.Length - radius; i < data.Length; i++)
            {
                data[i] = 0d;
                double sum = 0d;
                for (int j = -radius; j <= radius; j++)
                {
                    if (i + j < data.Length)
                    {
                        data[i] += tempData[i + j] * coefficients[j + radius];
                        sum += coefficients[j + radius];
                    }
                }
                data[i] /= sum;
            }
        }
        /// <summary>
        /// Calculates the specified derivative order of the given data. The derivative order can be greater than one.
        /// </summary>
        /// <param name="data">A one dimensional array which contains the <see cref="Double" /> values of the spectrum.</param>
        /// <param name="windowSize">The window size, in number of data points. It should be odd.</param>
        /// <param name="polynomialOrder">The polynomial order that will be used to fit the data.</param>
        /// <param name="derivativeOrder">The order of the derivative to calculate.</param>
        public static void Derivative(double[] data, int windowSize, int polynomialOrder, int derivativeOrder)
        {
            if (derivativeOrder < 0)
            {
                throw new ArgumentException("The derivative order cannot be less than zero.");
            }
            else if (windowSize < 3)
            {
                throw new ArgumentException("The smoothing window size cannot be less than three points.");
            }
            else if ((windowSize & 1) == 0)
            {
                throw new ArgumentException("The smoothing window size must be an odd number.");
            }

            if (polynomialOrder < 2)
            {
                throw new ArgumentException("The polynomial order cannot be less than two.");
            }
            else if (polynomialOrder >= windowSize)
            {
                throw new ArgumentException("The polynomial order must be less than the size of the smoothing window.");
            }

            // The padding on each side equals the window radius. With 10 points and a window of 5,
            // the extended array holds 14 values.
            int shift = windowSize / 2;
            double[] extendedArray = new double[data.Length + 2 * shift];
            Array.Copy(data, 0, extendedArray, shift, data.Length);
            //extend the spectrum first and last values towards the bounderies
            //so that the calculation retains the same data points as the input
            for (int i = 0; i < shift; i++)
            {
                extendedArray[i] = extendedArray[shift];
                extendedArray[data.Length + 2 * shift - 1 - i] = extendedArray[data.Length + shift - 1];
            }
            //assign separate arrays to avoid overlapping problems
            double[] tempData = (double[])extendedArray.Clone();
            double[] coefficients = new double[windowSize];

            // Setting the derivativeOrder entry of the right-hand side picks the fitted polynomial
            // coefficient for that power, rather than the value at the centre.
            CalculateCoefficients(coefficients, windowSize, windowSize / 2, windowSize / 2, derivativeOrder, polynomialOrder);
            ReorderCoefficients(coefficients, windowSize, windowSize / 2, windowSize / 2);

            int radius = (windowSize - 1) >> 1;
            //convolute edges with smaller windows when point is close to the edge
            //start of the array
            for (int i = 0; i < radius; i++)
            {
                extendedArray[i] = 0d;
                double sum = 0d;
                for (int j = -radius; j <= radius; j++)
                {
                    if (i + j >= 0)
                    {
                        extendedArray[i] += tempData[i + j] * coefficients[j + radius];
                        sum += coefficients[j + radius];
                    }
                }
                extendedArray[i] /= sum;
            }

            //convolute middle part of array with full convolution
            for (int i = radius; i < extendedArray.Length - radius; i++)
            {
                extendedArray[i] = 0d;
                for (int j = -radius; j <= radius; j++)
                {
                    extendedArray[i] += tempData[i + j] * coefficients[j + radius];
                }
            }

            //convolute with smaller windows when point is close to the edge
            //end of the array
            for (int i = extendedArray.Length - radius; i < extendedArray.Length; i++)
            {
                extendedArray[i] = 0d;
                double sum = 0d;
                for (int j = -radius; j <= radius; j++)
                {
                    if (i + j < extendedArray.Length)
                    {
                        extendedArray[i] += tempData[i + j] * coefficients[j + radius];
                        sum += coefficients[j + radius];
                    }
                }
                extendedArray[i] /= sum;
            }
            //factorial
            double fact = 1d;
            for (int i = 0; i < derivativeOrder; i++)
            {
                fact *= (i + 1);
            }
            double stepSize = (data[data.Length - 1] - data[0]) / (data.Length - 1);
            //we will only operate step size correction if the x axis difference is not zero, which indicates
            //data must be a Raman shift axis instead of a time axis.
            if (stepSize > 0)
            {
                double factor = Math.Pow(stepSize, derivativeOrder) / fact;
                for (int i = 0; i < extendedArray.Length; i++)
                {
                    extendedArray[i] /= factor;
                }
            }

            //trim the extended array back to the orginal size and assign the values to data
            Array.Copy(extendedArray, shift, data, 0, data.Length);
        }

        /// <summary>
        /// This fits a polynomial of polynomialOrder over offsets -left..right and solves the
        /// normal equations. The weight for each offset gives the derivativeOrder coefficient as a
        /// linear combination of the window values.
        /// </summary>
        private static void CalculateCoefficients(double[] coefficients, int count, int left, int right, int derivativeOrder, int polynomialOrder)
        {
            int[] index = new int[polynomialOrder + 1];

            double[,] scratch = new double[polynomialOrder + 1, polynomialOrder + 1];

            double[] b = new double[polynomialOrder + 1];

            double sum;

            // Index i runs over the sums of n^i for i from 0 to 2 * polynomialOrder. Each sum
            // fills every normal-matrix cell (r, c) with r + c = i, which is an anti-diagonal.
            for (int i = 0; i <= (polynomialOrder << 1); i++)
            {
                // The offset n = 0 adds 1 only to the zeroth power, which counts the centre point.
                // For all higher powers it adds nothing.
                sum = (i != 0) ? 0d : 1d;
                for (int j = 1; j <= right; j++)
                {
                    sum += Math.Pow(j, i);
                }

                for (int j = 1; j <= left; j++)
                {
                    sum += Math.Pow(-j, i);
                }

                int min = Math.Min(i, (polynomialOrder << 1) - i);
                // The value of min keeps both (i + j) / 2 and (i - j) / 2 within
                // 0..polynomialOrder.
                for (int j = -min; j <= min; j += 2)
                {
                    scratch[(i + j) >> 1, (i - j) >> 1] = sum;
                }
            }

            LUDecomposition(scratch, polynomialOrder + 1, index);

            for (int i = 0; i <= polynomialOrder; i++)
            {
                b[i] = 0d;
            }
            b[derivativeOrder] = 1d;

            LUSubstitution(scratch, polynomialOrder + 1, index, b);

            for (int i = 0; i < count; i++)
            {
                coefficients[i] = 0;
            }

            for (int n = -left; n <= right; n++)
            {
                sum = b[0];
                double z = 1d;
                // This evaluates the solved polynomial at offset n by building the powers of n
                // step by step.
                for (int order = 1; order <= polynomialOrder; order++)
                {
                    z *= n;
                    sum += b[order] * z;
                }

                int i = (count - n) % count;
                coefficients[i] = sum;
            }
        }

        private static void ReorderCoefficients(double[] coefficients, int count, int left, int right)
        {
            // Reverses indices 0..left so that offsets -left..0 come first in ascending order.
            for (int i = 0; i < ((left + 1) >> 1); i++)
            {
                double n = coefficients[i];
                coefficients[i] = coefficients[left - i];
                coefficients[left - i] = n;
            }

            // Reverses indices left+1..count-1 so that offsets 1..right follow in ascending order.
            for (int i = 0; i < (right >> 1); i++)
            {
                double n = coefficients[left + 1 + i];
                coefficients[left + 1 + i] = coefficients[count - 1 - i];
                coefficients[count - 1 - i] = n;
            }
        }


        /// <summary>
        /// Performs LU decomposition with implicit pivoting on the given
        /// coefficients.
        /// </summary>
        /// <param name="a">
        /// On input contains a matrix of coefficients. On output,
        /// contains the LU decomposition of the input.</param>
        /// <param name="order">The order of elements in the array.</param>
        /// <param name="index">On output, contains a vector that keeps track of
        /// the row permutations effected by the partial pivoting.</param>
        public static void LUDecomposition(
            double[,] a,
            int order,
            int[] index)
        {
            double max;
            double[] s = new double[order];
            int i, j;

            // Each row's scale is the reciprocal of its largest absolute entry. This scale is used
            // to choose pivots by relative size.
            for (i = 0; i < order; i++)
            {
                max = 0;
                for (j = 0; j < order; j++)
                {
                    max = Math.Max(max, Math.Abs(a[i, j]));
                }
                s[i] = 1.0 / max;
            }

            int maxIndex = 0;

            // Crout's method: column by column, the upper part is built above the diagonal and the
            // lower part from the diagonal down.
            for (j = 0; j < order; j++)
            {
                for (i = 0; i < j; i++)
                {
                    double sum = a[i, j];

                    for (int k = 0; k < i; k++)
                    {
                        sum -= a[i, k] * a[k, j];
                    }

                    a[i, j] = sum;
                }

                max = 0;

                for (i = j; i < order; i++)
                {
                    double sum = a[i, j];

                    for (int k = 0; k < j; k++)
                    {
                        sum -= a[i, k] * a[k, j];
                    }

                    a[i, j] = sum;

                    double d = s[i] * Math.Abs(sum);

                    // Uses >= so that, when rows tie, the later row is picked.
                    if (d >= max)
                    {
                        max = d;
                        maxIndex = i;
                    }
                }

                // check if it is necessary to swap rows
                if (j != maxIndex)
                {
                    for (int k = 0; k < order; k++)
                    {
                        max = a[maxIndex, k];
                        a[maxIndex, k] = a[j, k];
                        a[j, k] = max;
                    }

                    // The moved row's scale goes with it. Row j's own scale is not needed again.
                    s[maxIndex] = s[j];
                }

                index[j] = maxIndex;

                // A tiny value stands in for a zero pivot so that the division below does not
                // divide by zero.
                if (a[j, j] == 0)
                {
                    a[j, j] = 1e-20;
                }

                if (j != order - 1)
                {
                    // The lower-triangle entries are divided by the pivot, which leaves an implied
                    // unit diagonal in L.
                    max = 1.0 / a[j, j];

                    for (i = j + 1; i < order; i++)
                    {
                        a[i, j] *= max;
                    }
                }
            }
        }

        /// <summary>
        /// Solves the given set of linear equations.
        /// </summary>
        /// <param name="a">
        /// A matrix of coefficients, in LU decomposed form. The
        /// matrix must have been returned by
        /// <see cref="LUDecomposition"/>.</param>
        /// <param name="order">The order of elements in the array.</param>
        /// <param name="index">
        /// A vector keeping track of the row permutations
        /// effected by the partial pivoting (used by
        /// <see cref="LUDecomposition"/>).</param>
        /// <param name="b">On input, contains the right-hand side vector b. On
        /// output, contains the solution vector x.</param>
        public static void LUSubstitution(
            double[,] a,
            int order,
            int[] index,
            double[] b)
        {
            double sum;
            int nonZeroIndex = -1;

            // Forward substitution applies the recorded row swaps as it goes. Leading zero entries
            // of b are skipped until the first non-zero sum.
            for (int i = 0; i < order; i++)
            {
                int ip = index[i];
                sum = b[ip];
                b[ip] = b[i];

                if (nonZeroIndex >= 0)
                {
                    for (int j = nonZeroIndex; j < i; j++)
                    {
                        sum -= a[i, j] * b[j];
                    }
                }
                else if (sum != 0)
                {
                    nonZeroIndex = i;
                }

                b[i] = sum;
            }

            // Back substitution uses the upper triangle, including the diagonal.
            for (int i = order - 1; i >= 0; i--)
            {
                sum = b[i];

                for (int j = i + 1; j < order; j++)
                {
                    sum -= a[i, j] * b[j];
                }

                b[i] = sum / a[i, i];
            }
        }
    }
}
