using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace beldaNor
{
	public class CMath
	{
		public CMath() {
		}
		public static int CalcInverseMatrix(int dimensions, Double[,] inputMatrix, ref Double[,] outputMatrix) {
			// Function to calculate the inverse of a square real matrix.
			//
			// PARAMETERS:
			//	dimensions : Dimension of input and output matrix
			//	inputMatrix : Real matrix of dimension [0..dimensions,0..dimensions] which is to be inverted
			//	outputMatrix : Matrix of dimensions [0..dimensions,0..dimensions] containing
			//	the inverse matrix on successful return, undefined on failure.
			// Return value is zero on success, non-zero if the input matrix is found to be singular
			//
			// Method is Gaussian elimination with partial pivoting.
			//
			// 1. A is saved in left of A
			int returnCode = 0;
			// Working copy of the input; the elimination overwrites it in place with L below the
			// diagonal and U on and above, so inputMatrix itself is never changed.
			Double t;
			int l = 0;
			int j, k, i, m;
			int col;
			int first;
			Double temp, temp1;

			int[] pivotRows = new int[dimensions];
			Double[] scaleFactors = new Double[dimensions];
			Double[] tempArray = new Double[dimensions];
		
			Double[,] a = new Double[dimensions,dimensions];

			for(j=0;j<dimensions;j++) {
				for(k=0;k<dimensions;k++) {
					a[j,k]=inputMatrix[j,k];
				}
			}

			// 2. Find scale factors
			for(j=0;j<dimensions;j++) {
				t=0.0;
				for(k=0;k<dimensions;k++) {
					if(Math.Abs(a[j,k])>t)
						t=Math.Abs(a[j,k]);
				}

				// A row of all zeros makes the matrix singular; the method returns 1 before any
				// elimination and outputMatrix is left untouched.
				if(t==0.0) {
					returnCode=1; // A is singular , exit now
					break;
				}
				// Scale factor is the reciprocal of the row's largest magnitude, so pivot choice
				// compares entries relative to their own row. Example: row {2, -8} gives 1/8 =
				// 0.125.
				scaleFactors[j]=1.0/t;
			}
			if(returnCode != 0)
				return returnCode;

			for(k=0;k<dimensions;k++) {
				// 3. Work left of A in k columns ; k=0 to n-1
				if(k>0) {
					for(j=0; j<k;j++) {
						temp=a[j,k];
						if(j>0) {
							for(i=0; i<j;i++) {
								temp = temp - a[j,i]*a[i,k];
							}
							a[j,k]=temp;
						}
					}
				}
				// 4. for diagonal elements j=k; j<n
				t = 0.0;
				for(j=k;j<dimensions;j++) {
					temp=a[j,k];
					if(k>0) {
						for(i=0 ;i<k;i++) {
							temp = temp -a[j,i]*a[i,k];
						}
						a[j,k] = temp;
					}
					// The ">=" means that on a tie the lowest row wins only if no later row
					// matches; the last row reaching the maximum becomes the pivot.
					temp1 = Math.Abs(temp)*scaleFactors[j];
					if(temp1 >= t) {
						t = temp1;
						l = j;
					}
				}

				// 5. If k ¹ l, inter change rows of A and scale factors, make appropriate
				//  changes in right of A( row interchange only)
				if(k!=l) {
					for(m=0;m<dimensions;m++) {
						temp=a[l,m];
						a[l,m]=a[k,m];
						a[k,m]=temp;
					}
					// Only the pivot row's factor is overwritten; row k's factor is no longer read
					// after this column, so it is not swapped back.
					scaleFactors[l]=scaleFactors[k];
				}

				// Each pivot is recorded so that the forward substitution can repeat the same row
				// interchanges on every right-hand side.
				pivotRows[k] = l;  // Preserve pivot row

				// 6. Divide row k by a(k,k), k¹n-1
				if(k!=dimensions-1) {
					// A pivot at or below 1E-12 in magnitude is treated as zero and the matrix is
					// reported singular, even though it is not exactly zero.
					if(Math.Abs(a[k,k])<=1E-12) {
						returnCode = 1; // A is singular.
						break;
					}
					temp=1.0/a[k,k];
					for(j=k+1;j<dimensions;j++) {
						a[j,k]=a[j,k]*temp;
					}
				}
			}
			if(returnCode !=0)
				return returnCode;

			// 7. Check the last diagonal element
			if(Math.Abs(a[dimensions-1,dimensions-1])<=1E-12) {
				returnCode=1; //A is singular
				return returnCode;
			}

			for(col=0; col<dimensions; col++) {
				// 8. Right hand side is column col of the identity matrix
				for(i=0; i<dimensions; i++) {
					tempArray[i] = 0.0;
					if(i == col)
						tempArray[i] = 1.0;
				}

				// 9. Forward substitution, interchanging rows as during the elimination
				first = -1;
				for(i=0; i<dimensions; i++) {
					m = pivotRows[i];
					temp = tempArray[m];
					tempArray[m] = tempArray[i];
					if (first != (-1)) {
						for( j=first; j<i; j++) {
							temp = temp - a[i,j]*tempArray[j];	
						}
					} else if (temp != 0)	
						first = i;
					tempArray[i] = temp;
				}

				// 10. Back substitution
				for(j=dimensions-1; j>= 0;j--) {
					temp = tempArray[j];
					if(j != dimensions - 1) {
						for(i=j+1; i< dimensions; i++) {
							temp = temp - a[j,i]*tempArray[i];
						}
					}
					// Dividing by the diagonal of U here is allowed because every diagonal element
					// was checked above the 1E-12 threshold.
					tempArray[j]= temp/a[j,j];
				}

				for(i=0; i<dimensions; i++) {
					outputMatrix[i,col] = tempArray[i];
				}
			}
			return returnCode;
		}
		/// <summary>
		/// Arrays are used 1-based: xData, yData and zData are read from index 1 to nData, so index
		/// 0 is ignored and each array needs at least nData+1 elements. coef is filled as coef[i,j]
		/// for i+j &lt;= ndeg+2.
		/// </summary>
		public static void CalcSurfitCoefs(int ndeg, int nData ,double[] xData, double[] yData,
			double[] zData, double[,] coef) {
		
			// This SUBROUTINE calculates the coefficients of a least squares
			// polynomial approximating the function f(x,y) defined by a set of n
			// points p[i]=(x[i],y[i],z[i]) , where i is an counter between 1 and n.
			//
			// The polynomial is of the form;
			//
			// f(x,y) = a[1]+a[2]*x+a[3]*y+a[4]*x*x+a[5]*x*y+a[6]*y*y+...
			//
			// The number of terms in this polynomial depends on the degree of the
			// polynomial and is (ndeg+1)(ndeg+2)/2 . 
			//
			// The coeficients are derived by minimizing the mean square deviation
			// between the functional values of the points p[i] and the polynomial
			// estimates. This results in simultaneous equations in the
			// variables <A(I)>. These are solved by the Gaussian elimination method.
			//
			// IF NDEG=0 THE COEFICIENT <A(1)> BECOMES THE MEAN VALUE OF ALL THE POINTS.
			//
			// INPUT PARAMETERS:
			//
			//   NDEG   : Degree of polynomial (Was earlier in bumacros.h)
			//   NDATA  : Number of points    (Was earlier in bumacros.h)
			//   xData   : Functional values (Was earlier in bumacros.h)
			//   yData   : Functional values (Was earlier in bumacros.h)
			//   zData   : Functional values (Was earlier in bumacros.h)
			//
			//OUTPUT PARAMETERS:
			//
			//  COEF    :  The array of calculated coefficients (Was earlier in bumacros.h)
			int i;
			int j;
			Double[,] rx;

			Double[] xTemp;
			int n;
			int nn2;
			int nn3;
			int n2ndeg;
			int n1Data;
			Double xVal;
			Double yVal;
			Double zVal;
			Double power;
			int nn4;
			int ndmax;
			int nu;
			int ml;
			int nu1;
			Double tsum;
			Double consts;
			Double t;
			int k;
			int im1;
			int ll;
			int ipiv;
			int nl;
			int nm1;
			int nRows1;
			int ncont;
			Double[,] z;
			Double[,] xTempRx;
			Double sum;
			int pivot;
			int il;
			int l;
			int m;

			n = ndeg+1;
			nn2 = ndeg + 2;
			// Number of polynomial terms, (ndeg+1)(ndeg+2)/2. Example: ndeg=2 gives 4*3/2 = 6
			// terms.
			nn3 = nn2 * n / 2;
			nn4 = nn3;
			// Column index of the right-hand side in the augmented matrix rx, one past the last
			// coefficient column.
			ml = nn4 + 1;
			n2ndeg = ndeg * 2;
			// Sums of powers are needed up to degree 2*ndeg, because the normal equations multiply
			// two terms of degree ndeg each.
			nu = n2ndeg + 1;
			nu1 = n2ndeg + 2;
			xTempRx = new Double[n+1,n+1];
			z = new Double[n*2+1,n*2+1];
			xTemp = new Double[nn4+1];	
			rx = new Double[nn4+1,nn4+2];

			for(i=1;i<=nu;i++) {
				for(j=1;j<=(nu1-i);j++) {
					z[i,j]=0;
				}
			}

			for(i=1;i<=n;i++) {
				for(j=1;j<=(nn2-i);j++) {
					xTempRx[i,j]=0.0;
				}
			}

			// Calculate sum of all z-elements
			tsum= 0.0;
			for(i=1;i<=nData;i++) {
				tsum = tsum + zData[i];
			}

			// Calculate Z and MT matrices
			if(ndeg!=0) {
				for(i=1;i<=nData;i++) {
					power = 1.0;
					// xTemp starts as the running powers x^0..x^(2*ndeg) of this point and is
					// later multiplied by y in place, once per k.
					xTemp[1]=1.0;
					
					xVal=xData[i];
					yVal=yData[i]; 
					zVal=zData[i];
					for(j=2;j<=nu;j++) {
						power = xVal * power;
						xTemp[j] = power;
						if (j <= n) 
							xTempRx[1,j] = xTempRx[1,j] + zVal*power;
						z[1,j]=z[1,j]+power;
					}

					ndmax = nn2 - 2;
					for(k=2;k<=nu;k++) {
						// Calculate x(k)*y(i.k) and form the z matrix
						nl = (ndmax) - ndeg + n2ndeg;
						for(j=1;j<=nl;j++) {
							xTemp[j] = xTemp[j] * yVal;
							z[k,j] = z[k,j]+xTemp[j];
						}
						if(k <= n) {
							for(l=1;l<=ndmax;l++) {
								xTempRx[k,l] = xTempRx[k,l]+xTemp[l]*zVal;
							}
						}
						--ndmax;
					}
				}
			}

			// The constant term's sum over all points is just the point count. It is set after the
			// loop because the loop starts its x powers at j=2.
			z[1,1] = nData;	
			// Sum of z for the constant term. This is also the only moment sum when ndeg is 0,
			// because the accumulation loop is skipped.
			xTempRx[1,1]=tsum;

			// Form the RX matrix
			ncont=0;
			for(i=1;i<=n;i++) {
				nm1 = i+ndeg;
				for(j=1;j<=(nn2-i);j++) {
					n1Data = 0;
					++ncont;
					rx[ncont,ml] = xTempRx[i,j];
					im1 = j + ndeg;
					for(k=i;k<=nm1;k++) {
						for(ll=j;ll<=im1;ll++) {
							n1Data = n1Data + 1;
							rx[ncont,n1Data] = z[k,ll];
						}
						--im1;
					}
				}
			}
	
			// Solve set of equations
			if(ndeg==0) {
				// With ndeg 0 the single equation is nData*a = sum z, so the coefficient is the
				// mean of zData. nData of 0 gives 0/0.
				xTemp[1] = (rx[1,2] / rx[1,1]);
			} else {
				nRows1 = nn4 - 1;

				for(i=1;i<=nRows1;i++) {
					ipiv = 0;
					t = rx[i,i];
					pivot = i+1;

					for(j=(i+1);j<=nn4;j++) {
						// Unlike the routines above, this elimination pivots on the raw largest
						// magnitude without row scaling, and it has no singularity test, so a zero
						// pivot divides by zero.
						if(Math.Abs(rx[j,i]) > Math.Abs(t)) {
							t = rx[j,i];
							ipiv = j;
						}
					
					}

					if(ipiv!=0) {
						for(k=i;k<=ml;k++ ) {
							xVal = rx[ipiv,k];
							rx[ipiv,k] = rx[i,k];
							rx[i,k] = xVal;
						}
					}

				
					consts = rx[i,i];
					
					for(k=pivot;k<=nn4;k++) {
						xTemp[k] = -(rx[k,i]/consts);
					}


					for(k=pivot;k<=ml;k++) {
						consts = rx[i,k];
						for(ll=pivot;ll<=nn4;ll++) {
							rx[ll,k] = ((rx[ll,k]) + (xTemp[ll] * consts));
						}
					}
				}

				xTemp[nn4] = (rx[nn4,ml] / rx[nn4,nn4]);

				il = 1;
				for(i=1;i<=nRows1;i++) {
					t = 0.0;
					// Back substitution walks from row nn4-1 up to row 1, adding one more known
					// unknown on each pass.
					m=nn4-il;
					sum= rx[m,m];
					for(j=(m+1);j<=(m+il);j++) {
						t= (rx[m,j]*xTemp[j])+t;
					}
				
					xTemp[m] = ((rx[m,ml]) - t) / sum;
					++il;
				}
			}

			// Transform solution vector to coef
			m = 0;
			// Unpacks the solution in the same i,j order used to build rx, so coef[i,j] lines up
			// with the term that produced that row.
			for(i=1;i<=n;i++) {
				for(j=1;j<=(nn2-i);j++) {
					++m;
					coef[i,j]=xTemp[m];
				}
			}
		} /* SetCoefs */
		/// <summary>
		/// Evaluates at (x, y) the polynomial whose coefficients CalcSurfitCoefs found: coef[i,j]
		/// multiplies x^(j-1) * y^(i-1), for every term of degree up to ndeg.
		/// </summary>
		public static void SurfaceFit(int ndeg, double[,] coef, double x, double y, ref double z) {
			int i;
			int j;
			double yPower;
			double xPower;
			double sum;

			sum = 0.0;
			yPower = 1.0;
			for(i=1;i<=ndeg+1;i++) {
				xPower = 1.0;
				for(j=1;j<=(ndeg+2-i);j++) {
					sum = sum + coef[i,j] * xPower * yPower;
					xPower = xPower * x;
				}
				yPower = yPower * y;
			}
			z = sum;
		}
		/// <summary>
		/// Availability check of the math routines, as the vision tools have; they are part of
		/// this library, so it always reports 0 (available).
		/// </summary>
		public static int MathCheck() {
			return 0;
		}
		/// <summary>
		/// All arrays must be allocated by the caller. outputMatrix must not be the same array as
		/// matrix1 or matrix2, because entries are overwritten while those inputs are still being
		/// read.
		/// </summary>
		public static void MATxMAT(double[,] matrix1, double[,] matrix2, double[,] outputMatrix, int rows1, int cols1, int cols2) {
			int i;
			int j;
			int k;
			double sum;
			
			for(i=0; i < rows1; i++) {; 
				for(j=0; j < cols2; j++) {;
					sum=0.0;
					for (k=0; k < cols1; k++) {
						sum=matrix1[i,k]*matrix2[k,j]+sum;
					}
					outputMatrix[i,j]=sum;
				}
			}
		}
		public static void MATxVEC(double[,] inputMatrix, double[] inputVector, double[] outputVector, int rows, int cols) {
			int i;
			int k;
			double sum;

			for(i=0; i < rows; i++) {
				sum=0.0;
				for(k=0;k<cols;k++) {
					sum=inputMatrix[i,k]*inputVector[k]+sum;
				}
				outputVector[i]=sum;
			}
		}
		/// <summary>
		/// Same LU method as CalcInverseMatrix, but for one right-hand side. It returns false when
		/// the matrix is singular, and vectorOut is then only partly written.
		/// </summary>
		public static bool SolveLinearEquations(int n, double[,] coefMatrix, double[] vectorIn, double[] vectorOut) {
			// coefMatrix will be modified
			bool ret;
			int i;
			int j;
			double temp;
			int k;
			int[] ind = new int[n];
			int pivot = 0;
			int l;
			int m;
			double[] scaleFactors = new double[n];
			double temp1;
			int ii;
			int ip1;
			int n1;
			double s;
			double t;
			ret = true;
			//  STEP 1 FIND ROW SCALE FACTORS.  DEVIDE COLUMN VECTOR BY SCALE FACTORS
			for(i=0; i < n; i++) {
				t = 0.0;
				for (j=0; j < n; j++) {
					if (Math.Abs(coefMatrix[i,j]) > t) {
						if ( Math.Abs(coefMatrix[i,j]) > 0 ) {
							temp = Math.Abs(coefMatrix[i,j]) + 0.5;
						} else {
							temp = Math.Abs(coefMatrix[i,j]) - 0.5;
						}
						// The row's largest magnitude is used as its scale, so only a row of all
						// zeros gives t=0 and is reported singular.
						t = Math.Abs(coefMatrix[i,j]);
					}
				}
				if(t == 0.0) {
					ret=false;
					break;
				}
				scaleFactors[i]=1/t;
				vectorOut[i] = vectorIn[i];
			}
			if(!ret) {
				return ret;
			}
			//  STEP 3.  TRIANGULATE MATRIX, EMPLOY PARTIAL PIVOTING
			//       CALCULATE UPDATED J COLUMN ELEMENTS(PART OF U)
			for(j=0;j<n;j++) {
				if(j>=1) {
					for(i=0;i<j;i++) {
						temp = coefMatrix[i,j];
						if(i>=1) {
							for(k=0;k<i;k++) {
								temp = temp - coefMatrix[i, k]*coefMatrix[k,j];
							}
							coefMatrix[i,j] = temp;
						}
					}
				}
				//  STEP 4.  FIND PIVOT FOR COLUMN J (ROW WITH LARGEST ELEMENT)
				t = 0.0;
				// Always true inside the j loop; the pivot search runs for every column.
				if(j< n) {
					for(i=j; i< n ; i++) {
						temp = coefMatrix[i,j];
						if (j>=1) {
							for(k=0;k< j; k++) {
								temp = temp - coefMatrix[i,k]*coefMatrix[k,j];
							}
							coefMatrix[i,j] = temp;
						}
						temp1 = Math.Abs(temp)*scaleFactors[i];
						if(temp1 >= t) {
							t = temp1;
							pivot  = i;
						}
					}
				}
				//  STEP 5.  IF PIVOT IS NOT CURRENT ROW SWAP ROWS AND ADJUST SCALE FACTORS;
				//     APPLY SAME OPERATIONS TO VECTOR
				if(j!=pivot) {
					for(m=0;m<n;m++) {
						temp = coefMatrix[pivot,m];
						coefMatrix[pivot,m]=coefMatrix[j,m];
						coefMatrix[j,m]=temp;
					}
					scaleFactors[pivot] = scaleFactors[j];
				}
				//  SAVE PIVOT ROW NUMBER
				ind[j]=pivot;

				//   CHECK FOR SINGULARLY, THIS IS THE LAST COLUMN
				if(j != n-1) {
					if(Math.Abs(coefMatrix[j,j])<= 1E-12) {
						ret=false;
						break;
					}
					//  STEP 6.  DEVIDE ROW J BY COEF (J,J)
					temp = 1.0/coefMatrix[j,j];
					if((j+1) < n) {
						for(i=j+1;i<n;i++) {
							coefMatrix[i,j]=coefMatrix[i,j]*temp;
						}
					}
				}
			}
			if(!ret) {
				return ret;
			}
			else {
				// The last diagonal element skips the in-loop test, so it is checked here before
				// back substitution divides by it.
				if (Math.Abs(coefMatrix[n-1,n-1]) <= 1E-12) {
					ret=false;
					return ret;
				}
			}

			//   STEP 7..  SOLVE FIRST EQUATION OF SYSTEM, INTERCHANGE COLUMN VECTORS IF NECESSARY
			l=-1;
			for(i=0;i<n;i++) {
				ii=ind[i];
				temp=vectorOut[ii];
				vectorOut[ii]=vectorOut[i];
				if(l!= -1) {
					for(j=l;j< i;j++) {
						temp=temp-coefMatrix[i,j]*vectorOut[j];
					}
				}
				else if(temp !=0)
					l=i;
				vectorOut[i]=temp;
			}

			// BACK SUBSTITUTE
			for ( n1=n-1; n1 >= 0; n1-- ) { 
				s = vectorOut[n1];
				if ( n1 < n -1 ) {
					ip1 = n1 + 1;
					for( i = ip1; i < n; i++ ) {
						s = s - coefMatrix[n1,i] * vectorOut[i];
					}
				} 
				vectorOut[n1] = s / coefMatrix[n1,n1];
			}

			return ret;
		}
	}
}
