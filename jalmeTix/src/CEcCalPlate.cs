using System;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Calibration plate of the robot guidance commands (VDefLocal, VDefTool): finds the plate's
	/// markers with the current sequence's camera and gives the plate's pose relative to the
	/// camera. The marker search runs in the camera unit (the CalPlate commands of
	/// CNetworkCamera); a camera served on this PC has no plate search and answers 7508.
	/// </summary>
	public class CEcCalPlate
	{
		private const int ERR_NOT_SUPPORTED = 7508;

		private CVision m_vision;
		private ECalPlateTypes m_calPlateType;

		public CEcCalPlate(CVision vision)
		{
			m_vision = vision;
		}

		public ECalPlateTypes CalPlateType
		{
			get { return m_calPlateType; }
			set { m_calPlateType = value; }
		}

		/// <summary>
		/// The sequence looking at the plate: the current sequence, which the guidance commands set
		/// before they use the plate.
		/// </summary>
		public CVisionSequence VisionSequence
		{
			get { return m_vision.CurrentSequence; }
		}

		private CNetworkCamera NetworkCamera
		{
			get
			{
				CCamera camera = m_vision.CurrentProject.get_Cameras(VisionSequence.Camera);
				return (camera != null && camera.IsRealNetworkCamera) ? camera.NetworkCamera : null;
			}
		}

		/// <summary>
		/// Pose of the plate in camera coordinates (X, Y, Z in mm, U, V, W in degrees).
		/// </summary>
		public int DetectCalPlatePose(CRobotPoint pose)
		{
			int errCode;
			CNetworkCamera camera = NetworkCamera;

			if (camera == null)
				return ERR_NOT_SUPPORTED;
			errCode = camera.CalPlateCreate(m_calPlateType, VisionSequence.Name);
			if (errCode == 0)
			{
				errCode = camera.CalPlateDetectPose(pose);
				camera.CalPlateDelete();
			}
			return errCode;
		}

		/// <summary>
		/// Image position of the plate's base marker.
		/// </summary>
		public int GetMarkerPos(ref SEcImagePos pos)
		{
			int errCode;
			int numOfMarkers = 0;
			double[] uvData = new double[512];
			double[] xyzData = new double[768];
			CNetworkCamera camera = NetworkCamera;

			if (camera == null)
				return ERR_NOT_SUPPORTED;
			errCode = camera.CalPlateCreate(m_calPlateType, VisionSequence.Name);
			if (errCode == 0)
				errCode = camera.CalPlateInitSearch(true);
			if (errCode == 0)
			{
				errCode = camera.CalPlateSearch(0, ref numOfMarkers, uvData, xyzData);
				camera.CalPlateCloseSearch();
			}
			if (errCode == 0 && numOfMarkers < 1)
				errCode = (int)EErrorCode.ecError_InvalidTarget;
			if (errCode == 0)
			{
				pos.X = uvData[0];
				pos.Y = uvData[1];
			}
			camera.CalPlateDelete();
			return errCode;
		}

		/// <summary>
		/// Pose of the camera from numOfPoints marker positions (markerPos: u, v pairs in pixels)
		/// measured at robot positions (pixel: x, y, z triples in mm). The least-squares affine
		/// camera u = a.p + a0, v = b.p + b0 is fitted; its optical axis is a x b. The pose holds
		/// the robot point seen at the image centre and the axis tilt: V about Y and W about X
		/// (degrees), U the direction of the image x axis in the robot XY plane.
		/// </summary>
		public int CalcCalPlatePose(CVisionSequence seq, int numOfPoints, double[] markerPos, double[] pixel, CRobotPoint pose)
		{
			double[,] ata = new double[4, 4];
			double[] atu = new double[4];
			double[] atv = new double[4];
			double[] a, b, row = new double[4];
			double nx, ny, nz, len, cu, cv, det, px, py;
			int i, j, k;

			if (numOfPoints < 4)
				return (int)EErrorCode.ecError_AllTargetPointsNotFound;
			for (i = 0; i < numOfPoints; i++)
			{
				row[0] = pixel[i * 3];
				row[1] = pixel[i * 3 + 1];
				row[2] = pixel[i * 3 + 2];
				row[3] = 1.0;
				for (j = 0; j < 4; j++)
				{
					for (k = 0; k < 4; k++)
						ata[j, k] += row[j] * row[k];
					atu[j] += row[j] * markerPos[i * 2];
					atv[j] += row[j] * markerPos[i * 2 + 1];
				}
			}
			a = Solve4(ata, atu);
			b = Solve4(ata, atv);
			if (a == null || b == null)
				return (int)EErrorCode.ecError_CalibrationDataInvalid;

			// optical axis: the direction along which the image position does not change
			nx = a[1] * b[2] - a[2] * b[1];
			ny = a[2] * b[0] - a[0] * b[2];
			nz = a[0] * b[1] - a[1] * b[0];
			len = Math.Sqrt(nx * nx + ny * ny + nz * nz);
			if (len == 0.0)
				return (int)EErrorCode.ecError_CalibrationDataInvalid;
			if (nz > 0)
				len = -len;
			nx /= len; ny /= len; nz /= len;

			// robot point at the image centre in the plane z = mean z of the points
			cu = seq.VideoWidth / 2.0;
			cv = seq.VideoHeight / 2.0;
			double pz = 0.0;
			for (i = 0; i < numOfPoints; i++)
				pz += pixel[i * 3 + 2];
			pz /= numOfPoints;
			det = a[0] * b[1] - a[1] * b[0];
			if (det == 0.0)
				return (int)EErrorCode.ecError_CalibrationDataInvalid;
			px = ((cu - a[3] - a[2] * pz) * b[1] - (cv - b[3] - b[2] * pz) * a[1]) / det;
			py = ((cv - b[3] - b[2] * pz) * a[0] - (cu - a[3] - a[2] * pz) * b[0]) / det;

			pose.ClearData();
			pose.X = px;
			pose.Y = py;
			pose.Z = pz;
			pose.U = Math.Atan2(b[0], a[0]) * 180.0 / Math.PI;
			pose.V = Math.Atan2(nx, -nz) * 180.0 / Math.PI;
			pose.W = Math.Atan2(-ny, -nz) * 180.0 / Math.PI;
			return 0;
		}

		/// <summary>
		/// Solves the 4 x 4 system m x = r by Gaussian elimination; null when it is singular.
		/// </summary>
		private static double[] Solve4(double[,] m, double[] r)
		{
			double[,] w = new double[4, 5];
			int i, j, k, p;
			for (i = 0; i < 4; i++)
			{
				for (j = 0; j < 4; j++)
					w[i, j] = m[i, j];
				w[i, 4] = r[i];
			}
			for (i = 0; i < 4; i++)
			{
				p = i;
				for (k = i + 1; k < 4; k++)
					if (Math.Abs(w[k, i]) > Math.Abs(w[p, i]))
						p = k;
				if (Math.Abs(w[p, i]) < 1e-12)
					return null;
				for (j = 0; j < 5; j++)
				{
					double t = w[i, j]; w[i, j] = w[p, j]; w[p, j] = t;
				}
				for (k = 0; k < 4; k++)
				{
					if (k == i)
						continue;
					double f = w[k, i] / w[i, i];
					for (j = i; j < 5; j++)
						w[k, j] -= f * w[i, j];
				}
			}
			double[] x = new double[4];
			for (i = 0; i < 4; i++)
				x[i] = w[i, 4] / w[i, i];
			return x;
		}
	}
}
