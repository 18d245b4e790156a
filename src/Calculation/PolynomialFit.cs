using System;

namespace Zennofen.SpectrumViewer.Calculation
{
    public static class PolynomialFit
    {
        /// <summary>
        /// Fits y = A[0] + A[1]x + ... + A[order]x^order by least squares. Throws when the lengths
        /// differ, when order &lt; 1, or when there are fewer than order + 1 points.
        /// </summary>
        public static void Fit(double[] xData, double[] yData, int order, out double[] coefficients, out double chiSqr)
        {
            chiSqr = 0.0;
            coefficients = new double[order + 1];

            if (xData.Length != yData.Length)
            {
                throw new ArgumentException("The x and y data arrays must have the same length.");
            }

            if (order < 1)
            {
                throw new ArgumentException("The fit order must be at least one.");
            }

            if (xData.Length < order + 1)
            {
                throw new ArgumentException("The length of the data arrays must be at least one greater than the fit order.");
            }

            // Does simple least squares fitting: A[0] + x*A[1] + x**2*A[2] + ... + x**n*A[n]

            // basis[i] contains x**i, with basis[1] holding x.
            int coefCount = coefficients.Length;
            int[] indx = new int[coefCount];
            double[] D = new double[coefCount];
            double[,] B = new double[coefCount, coefCount];
            double[] basis = new double[coefCount];

            for (int i = 0; i < coefCount; i++)
            {
                for (int j = 0; j < coefCount; j++)
                {
                    B[i, j] = 0.0;
                }
                D[i] = 0.0;
            }

            // Stability is improved by having an average weighting factor for the
            // data points which has a weighting variance.  This variance is a small
            // nonzero number.  Determine it as the average absolute change between
            // three successive points.  Square it so it is proportional to the weight,
            // and invert it.
            double yDataNoise = 1.0E-8;  // Arbitrary value in case noise is too small
            // Example noise: for y = 1, 3, 2, the middle point gives |3 - 0.5*(1+2)| = 1.5.
            // Divided by one interior point and squared, this gives 2.25, and every point gets
            // weight 1/2.25.
            if (yData.Length >= 3)
            {
                for (int i = 1; i < yData.Length - 1; i++)
                {
                    yDataNoise += Math.Abs(yData[i] - 0.5 * (yData[i + 1] + yData[i - 1]));
                }
                yDataNoise /= (yData.Length - 2);
                yDataNoise *= yDataNoise;
                // Data on an exact straight line gives zero deviation; the fallback keeps
                // averageWeight finite.
                if (yDataNoise == 0.0)
                {
                    yDataNoise = 1.0E-8;
                }
            }
            double averageWeight = 1.0 / yDataNoise;

            // Start by calculating the matrix B and the vector D in the overdetermined equation
            //       B*A = D
            for (int iPoint = 0; iPoint < xData.Length; iPoint++)
            {
                CalculatePolynomial(xData[iPoint], coefCount, ref basis);
                for (int m = 0; m < coefCount; m++)
                {
                    double weight = basis[m] * averageWeight;
                    // Only the lower triangle, l <= m, is accumulated here; the symmetrize step
                    // below fills in the upper half.
                    for (int l = 0; l <= m; l++)
                    {
                        B[m, l] += weight * basis[l];
                    }
                    D[m] += yData[iPoint] * weight;
                }
            }

            // Symmetrize the matrix B
            for (int m = 1; m < coefCount; m++)
            {
                for (int l = 0; l < m; l++)
                {
                    B[l, m] = B[m, l];
                }
            }

            // Invert the matrix B by LU decomposition
            SavitskyGolay.LUDecomposition(B, coefCount, indx);

            // LUSubstitution overwrites D with the solution in place, so D must not be reused as
            // the right-hand side after this call.
            SavitskyGolay.LUSubstitution(B, coefCount, indx, D); // D is no longer the vector D but now the vector A

            for (int i = 0; i < coefCount; i++)
            {
                coefficients[i] = D[i];
            }

            // Calculate the final chi squared
            for (int iPoint = 0; iPoint < xData.Length; iPoint++)
            {
                CalculatePolynomial(xData[iPoint], coefCount, ref basis);
                double yDataFit = 0.0;
                for (int i = 0; i < coefCount; i++)
                {
                    yDataFit += coefficients[i] * basis[i];
                }
                double dy = yData[iPoint] - yDataFit;
                chiSqr += dy * dy;
            }

            // Divide by the number of degrees of freedom and the data point weighting factor
            chiSqr /= (yData.Length - coefCount) * yDataNoise;
        }

        /// <summary>
        /// Fills basis with 1, x, x^2, ... up to the given count; basis must already have at least
        /// that length.
        /// </summary>
        private static void CalculatePolynomial(double xValue, int count, ref double[] basis)
        {
            basis[0] = 1.0;
            for (int i = 1; i < count; i++)
            {
                basis[i] = basis[i - 1] * xValue;
            }
        }
    }
}
