/*
 * Replacement for EcCalib.dll, the calibration maths of the vision library jalmeTix (robot
 * guidance): the axis and angle of a rotation matrix, the plane through measured points, and the
 * tool offset of a camera carried by the robot. Matrices are 4 x 4, row-major, as CEcCommon
 * builds them; angles are in degrees. Functions return 0, or -1 for unusable input.
 */
#include <math.h>
#include <string.h>

#define DEG (180.0 / M_PI)

/*
 * Axis (unit vector) and angle (0..180 degrees) of the rotation part of a 4 x 4 matrix, the
 * inverse of CEcCommon.MatrixGenRot. A rotation of 0 gives the z axis.
 */
int TLMatRotDecomp(const double *m, double *axis, double *angle)
{
	double c, s, x, y, z, n;

	if (m == NULL || axis == NULL || angle == NULL)
		return -1;
	c = (m[0] + m[5] + m[10] - 1.0) / 2.0;
	if (c > 1.0)
		c = 1.0;
	if (c < -1.0)
		c = -1.0;
	*angle = acos(c) * DEG;
	s = sqrt(1.0 - c * c);
	if (s > 1e-6) {
		x = (m[9] - m[6]) / (2.0 * s);
		y = (m[2] - m[8]) / (2.0 * s);
		z = (m[4] - m[1]) / (2.0 * s);
	} else if (c > 0) {
		x = 0;
		y = 0;
		z = 1;
	} else {
		/* half turn: the axis comes from the diagonal, R = 2 a a' - I */
		x = sqrt(fmax((m[0] + 1.0) / 2.0, 0));
		y = sqrt(fmax((m[5] + 1.0) / 2.0, 0));
		z = sqrt(fmax((m[10] + 1.0) / 2.0, 0));
		if (x >= y && x >= z) {
			y = (m[1] + m[4]) / (4.0 * x);
			z = (m[2] + m[8]) / (4.0 * x);
		} else if (y >= z) {
			x = (m[1] + m[4]) / (4.0 * y);
			z = (m[6] + m[9]) / (4.0 * y);
		} else {
			x = (m[2] + m[8]) / (4.0 * z);
			y = (m[6] + m[9]) / (4.0 * z);
		}
	}
	n = sqrt(x * x + y * y + z * z);
	if (n < 1e-12)
		return -1;
	axis[0] = x / n;
	axis[1] = y / n;
	axis[2] = z / n;
	return 0;
}

/* Eigen decomposition of a symmetric 3 x 3 matrix (Jacobi); eigenvectors are the columns of v. */
static void jacobi3(double a[3][3], double d[3], double v[3][3])
{
	int i, j, k, p, q, sweep;

	for (i = 0; i < 3; i++)
		for (j = 0; j < 3; j++)
			v[i][j] = (i == j);
	for (sweep = 0; sweep < 50; sweep++) {
		double off = fabs(a[0][1]) + fabs(a[0][2]) + fabs(a[1][2]);
		if (off < 1e-15)
			break;
		for (p = 0; p < 2; p++)
			for (q = p + 1; q < 3; q++) {
				double theta, t, c, s;
				if (fabs(a[p][q]) < 1e-300)
					continue;
				theta = (a[q][q] - a[p][p]) / (2.0 * a[p][q]);
				t = (theta >= 0 ? 1.0 : -1.0) / (fabs(theta) + sqrt(theta * theta + 1.0));
				c = 1.0 / sqrt(t * t + 1.0);
				s = t * c;
				for (k = 0; k < 3; k++) {
					double akp = a[k][p], akq = a[k][q];
					a[k][p] = c * akp - s * akq;
					a[k][q] = s * akp + c * akq;
				}
				for (k = 0; k < 3; k++) {
					double apk = a[p][k], aqk = a[q][k];
					a[p][k] = c * apk - s * aqk;
					a[q][k] = s * apk + c * aqk;
				}
				for (k = 0; k < 3; k++) {
					double vkp = v[k][p], vkq = v[k][q];
					v[k][p] = c * vkp - s * vkq;
					v[k][q] = s * vkp + c * vkq;
				}
			}
	}
	for (i = 0; i < 3; i++)
		d[i] = a[i][i];
}

/*
 * Least-squares plane through n points (x,y,z each): its unit normal (pointing to +z, or +x/+y
 * for a vertical plane), the points' centroid on it, and the root-mean-square distance of the
 * points from it. At least 3 points are needed.
 */
int TLCalibPlane(int n, const double *xyz, double *normal, double *point, double *error)
{
	double c[3] = { 0, 0, 0 }, a[3][3], d[3], v[3][3], se = 0;
	int i, j, k, best = 0;

	if (n < 3 || xyz == NULL || normal == NULL || point == NULL)
		return -1;
	for (i = 0; i < n; i++)
		for (j = 0; j < 3; j++)
			c[j] += xyz[3 * i + j] / n;
	memset(a, 0, sizeof(a));
	for (i = 0; i < n; i++)
		for (j = 0; j < 3; j++)
			for (k = 0; k < 3; k++)
				a[j][k] += (xyz[3 * i + j] - c[j]) * (xyz[3 * i + k] - c[k]);
	jacobi3(a, d, v);
	for (j = 1; j < 3; j++)
		if (d[j] < d[best])
			best = j;
	for (j = 0; j < 3; j++)
		normal[j] = v[j][best];
	if (normal[2] < 0 || (normal[2] == 0 && (normal[0] < 0 || (normal[0] == 0 && normal[1] < 0))))
		for (j = 0; j < 3; j++)
			normal[j] = -normal[j];
	for (j = 0; j < 3; j++)
		point[j] = c[j];
	for (i = 0; i < n; i++) {
		double dist = 0;
		for (j = 0; j < 3; j++)
			dist += (xyz[3 * i + j] - c[j]) * normal[j];
		se += dist * dist;
	}
	if (error)
		*error = sqrt(se / n);
	return 0;
}

/*
 * Tool offset of a camera carried by the robot, from n views of one fixed target. camData holds
 * the camera's scale (mm per pixel in x and y) and its rotation against the robot's tool flange
 * (degrees); uvData the target's image position (u,v) in each view; xyzData the robot's pose in
 * each view (X,Y,Z,U,V,W; U turns about the vertical). The target's position T and the offset t
 * of the image centre from the flange are fitted by least squares to
 *     T = F + R(U) (t + R(a) (su (u - w/2), sv (v - h/2)))
 * toolData gets the offset (x, y), 0 for z and the camera rotation a for u; errVal the
 * root-mean-square residual in mm. At least 2 views with different U are needed.
 */
int TLCalibMobileCameaTool(int imgWidth, int imgHeight, const double *camData, int numOfData,
			   const double *uvData, const double *xyzData, double *toolData, double *errVal)
{
	double ata[4][5], x[4], se = 0;
	double su, sv, ca, sa;
	int i, j, k, r, p;

	if (numOfData < 2 || camData == NULL || uvData == NULL || xyzData == NULL || toolData == NULL)
		return -1;
	su = camData[0];
	sv = camData[1];
	ca = cos(camData[2] / DEG);
	sa = sin(camData[2] / DEG);
	memset(ata, 0, sizeof(ata));
	/* unknowns Tx, Ty, tx, ty: each view gives two linear rows  T - R(U) t = F + R(U) c */
	for (i = 0; i < numOfData; i++) {
		const double *f = xyzData + 6 * i;
		double cu = cos(f[3] / DEG), snu = sin(f[3] / DEG);
		double du = su * (uvData[2 * i] - imgWidth / 2.0), dv = sv * (uvData[2 * i + 1] - imgHeight / 2.0);
		double cx = ca * du - sa * dv, cy = sa * du + ca * dv;
		double rows[2][5] = {
			{ 1, 0, -cu, snu, f[0] + cu * cx - snu * cy },
			{ 0, 1, -snu, -cu, f[1] + snu * cx + cu * cy },
		};
		for (r = 0; r < 2; r++)
			for (j = 0; j < 4; j++)
				for (k = 0; k < 5; k++)
					ata[j][k] += rows[r][j] * rows[r][k];
	}
	/* solve the normal equations */
	for (i = 0; i < 4; i++) {
		p = i;
		for (j = i + 1; j < 4; j++)
			if (fabs(ata[j][i]) > fabs(ata[p][i]))
				p = j;
		if (fabs(ata[p][i]) < 1e-12)
			return -1;
		for (k = 0; k < 5; k++) {
			double t = ata[i][k];
			ata[i][k] = ata[p][k];
			ata[p][k] = t;
		}
		for (j = 0; j < 4; j++)
			if (j != i) {
				double fct = ata[j][i] / ata[i][i];
				for (k = i; k < 5; k++)
					ata[j][k] -= fct * ata[i][k];
			}
	}
	for (i = 0; i < 4; i++)
		x[i] = ata[i][4] / ata[i][i];
	for (i = 0; i < numOfData; i++) {
		const double *f = xyzData + 6 * i;
		double cu = cos(f[3] / DEG), snu = sin(f[3] / DEG);
		double du = su * (uvData[2 * i] - imgWidth / 2.0), dv = sv * (uvData[2 * i + 1] - imgHeight / 2.0);
		double lx = x[2] + ca * du - sa * dv, ly = x[3] + sa * du + ca * dv;
		double ex = f[0] + cu * lx - snu * ly - x[0], ey = f[1] + snu * lx + cu * ly - x[1];
		se += ex * ex + ey * ey;
	}
	toolData[0] = x[2];
	toolData[1] = x[3];
	toolData[2] = 0;
	toolData[3] = camData[2];
	if (errVal)
		*errVal = sqrt(se / numOfData);
	return 0;
}
