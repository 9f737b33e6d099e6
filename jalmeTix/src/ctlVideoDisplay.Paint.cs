using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace jalmeTix
{
	public partial class ctlVideoDisplay
	{
		/// <summary>
		/// Fetches the picture of the display's camera (through its camera: the network camera or
		/// the vision server) into the video buffer and paints it. Live video takes a new
		/// picture; a cleared or black display shows black.
		/// </summary>
		public void UpdateVideo()
		{
			CCamera camera = null;
			string seqName;
			double zoom;
			int ret;

			if (m_vision == null || !m_videoEnabled)
				return;
			try
			{
				LockDisplay();
				InitVideo();
				if (!m_videoInitialized || m_videoData == null)
					return;
				camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);
				if (m_clearDisplay || m_paintBlackVideo || camera == null)
				{
					Array.Clear(m_videoData, 0, m_videoData.Length);
					m_clearDisplay = false;
				}
				else
				{
					seqName = (m_currentSequence != null) ? m_currentSequence.Name : "";
					zoom = (m_zoom > 0) ? m_zoom : Math.Min((double)m_displayVideoWidth / m_videoWidth, (double)m_displayVideoHeight / m_videoHeight);
					ret = camera.GetVideo(m_projectNumber, seqName, ShowLive && !m_suspendNewVideo, m_displayVideoWidth, m_displayVideoHeight,
						m_displayXOffset, m_displayYOffset, zoom, m_showColor && !m_showGrayscale, m_videoData);
					if (ret != 0)
						m_vision.LogDebugMsg(string.Format("ctlVideoDisplay::UpdateVideo, camera = {0}, error = {1}", m_currentCamera, ret));
					m_videoDataReceived = true;
				}
				m_newVideoReady = false;
				m_refreshVideo = false;
				PaintImage();
			}
			finally
			{
				UnlockDisplay();
			}
		}

		/// <summary>
		/// Paints the video buffer with the graphics of the current sequence over it: the
		/// buffer goes into the video bitmap, the bitmap into the graphics bitmap at the display
		/// scale, the sequence draws on that through the display GDI, and the result is shown.
		/// </summary>
		public void PaintImage()
		{
			Graphics g = null;
			BitmapData bits;
			int bpp, y;
			double xScale, yScale;

			if (m_noPaint || !m_videoInitialized || m_videoBitmap == null || m_videoData == null || m_graphicsBitmap == null)
				return;
			try
			{
				LockDisplay();
				bpp = (m_videoBitmap.PixelFormat == PixelFormat.Format24bppRgb) ? 3 : 1;
				bits = m_videoBitmap.LockBits(new Rectangle(0, 0, m_displayVideoWidth, m_displayVideoHeight), ImageLockMode.WriteOnly, m_videoBitmap.PixelFormat);
				try
				{
					for (y = 0; y < m_displayVideoHeight; y++)
					{
						if (bpp == 1)
						{
							Marshal.Copy(m_videoData, y * m_displayVideoWidth, bits.Scan0 + y * bits.Stride, m_displayVideoWidth);
						}
						else
						{
							// The buffer holds R, G, B; a 24-bit bitmap row holds B, G, R.
							byte[] row = new byte[m_displayVideoWidth * 3];
							for (int x = 0; x < m_displayVideoWidth; x++)
							{
								int o = (y * m_displayVideoWidth + x) * 3;
								row[x * 3] = m_videoData[o + 2];
								row[x * 3 + 1] = m_videoData[o + 1];
								row[x * 3 + 2] = m_videoData[o];
							}
							Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
						}
					}
				}
				finally
				{
					m_videoBitmap.UnlockBits(bits);
				}

				m_videoGraphics.Clear(Color.Black);
				m_videoGraphics.DrawImageUnscaled(m_videoBitmap, 0, 0);

				// Graphics are drawn in image pixels through the display scale and scroll offset, a
				// shown model's through its zoom as well.
				xScale = ((m_zoom > 0) ? m_zoom : (double)m_displayVideoWidth / m_videoWidth) * (m_showingModel ? m_modelZoom : 1.0);
				yScale = ((m_zoom > 0) ? m_zoom : (double)m_displayVideoHeight / m_videoHeight) * (m_showingModel ? m_modelZoom : 1.0);
				m_GDI.XScale = xScale;
				m_GDI.YScale = yScale;
				m_GDI.XOffset = (m_zoom > 0) ? m_displayXOffset : 0;
				m_GDI.YOffset = (m_zoom > 0) ? m_displayYOffset : 0;
				m_GDI.Width = m_displayWidth;
				m_GDI.Height = m_displayHeight;
				if (m_graphicsEnabled && m_currentSequence != null && !m_paintBlackVideo)
				{
					if (m_currentSequence.GDI == null)
						m_currentSequence.GDI = m_GDI;
					m_currentSequence.Draw(m_GDI, m_runtimeGraphicsOnly);
				}
				if (ExtPaint != null && m_enableExtGraphics)
					ExtPaint(this, new ExtPaintEventArgs(m_GDI));

				g = picVision.CreateGraphics();
				g.DrawImageUnscaled(m_graphicsBitmap, 0, 0);
			}
			finally
			{
				if (g != null)
					g.Dispose();
				UnlockDisplay();
			}
		}
	}
}
