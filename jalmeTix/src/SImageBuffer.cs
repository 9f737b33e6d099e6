using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace jalmeTix
{
	/// <summary>
	/// One image buffer of a camera or project: the grey image the tools search, the colour image,
	/// and the originals SaveSnapshot keeps and RestoreSnapshot copies back. All four have the
	/// buffer's video size.
	/// </summary>
	public unsafe class SImageBuffer
	{
		public CImageMivolix* Image;
		public CImageMivolix* ColorImage;
		public CImageMivolix* OrgImage;
		public CImageMivolix* OrgColorImage;
		public int VideoWidth;
		public int VideoHeight;

		private object m_lock;

		public SImageBuffer()
		{
			this.m_lock = new object();
			this.VideoWidth = 0;
			this.VideoHeight = 0;
			this.Image = NewImage(false);
			this.ColorImage = NewImage(true);
			this.OrgImage = NewImage(false);
			this.OrgColorImage = NewImage(true);
		}

		~SImageBuffer()
		{
			Module1.ImageDelete(this.Image, 1);
			Module1.ImageDelete(this.ColorImage, 1);
			Module1.ImageDelete(this.OrgImage, 1);
			Module1.ImageDelete(this.OrgColorImage, 1);
		}

		/// <summary>
		/// Gives the images the size width x height, black, when they have another size (or none
		/// yet); images of that size are left as they are.
		/// </summary>
		public void CheckSize(int width, int height)
		{
			if (width == this.VideoWidth && height == this.VideoHeight)
			{
				return;
			}
			if (Module1.ImageCreate(this.Image, width, height) == 0 &&
				Module1.ImageCreate(this.ColorImage, width, height) == 0 &&
				Module1.ImageCreate(this.OrgImage, width, height) == 0 &&
				Module1.ImageCreate(this.OrgColorImage, width, height) == 0)
			{
				this.VideoWidth = width;
				this.VideoHeight = height;
			}
		}

		/// <summary>
		/// Blackens the grey and colour images (black video).
		/// </summary>
		public void Clear()
		{
			if (this.VideoWidth == 0)
			{
				return;
			}
			Module1.EilImgClear(Module1.ImageGetEil(this.Image), 0);
			Module1.EilImgClear(Module1.ImageGetEil(this.ColorImage), 0);
		}

		/// <summary>
		/// Loads an image file (BMP) into the buffer, scaled by scale: the colour image gets the
		/// file's colours and the grey image its grey values. The buffer keeps its size: a file of
		/// another size fills the part both share, the rest stays black. A buffer with no size yet
		/// takes the (scaled) file's size. Returns 0 or the image library's error.
		/// </summary>
		public int LoadFile(string path, double scale)
		{
			CImageMivolix* fileImage;
			CImageMivolix* scaledImage;
			sbyte* ansiPath;
			int errCode;
			int width, height;

			fileImage = NewImage(true);
			scaledImage = null;
			ansiPath = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
			errCode = Module1.ImageImport(fileImage, ansiPath);
			Marshal.FreeHGlobal((IntPtr)(void*)ansiPath);
			if (errCode == 0 && scale > 0 && scale != 1.0)
			{
				scaledImage = NewImage(true);
				width = (int)(Module1.gj(fileImage) * scale + 0.5);
				height = (int)(Module1.gh(fileImage) * scale + 0.5);
				errCode = Module1.ImageCreate(scaledImage, width, height);
				if (errCode == 0)
				{
					errCode = Module1.ImageResize(scaledImage, fileImage, scale, scale, _EIL_ITPLALG.EIL_ITPLALG_BILINEAR);
				}
			}
			if (errCode == 0)
			{
				CImageMivolix* source = (scaledImage != null) ? scaledImage : fileImage;
				if (this.VideoWidth == 0)
				{
					this.CheckSize(Module1.gj(source), Module1.gh(source));
				}
				else if (Module1.gj(source) != this.VideoWidth || Module1.gh(source) != this.VideoHeight)
				{
					this.Clear();
				}
				errCode = Module1.ImageCopy(this.ColorImage, source);
				if (errCode == 0)
				{
					errCode = Module1.ImageCopy(this.Image, source);
				}
			}
			if (scaledImage != null)
			{
				Module1.ImageDelete(scaledImage, 1);
			}
			Module1.ImageDelete(fileImage, 1);
			return errCode;
		}

		/// <summary>
		/// Locks the buffer for the calling thread; each Lock must be followed by Unlock on the same
		/// thread. A thread may lock a buffer it already holds.
		/// </summary>
		public void Lock()
		{
			Monitor.Enter(this.m_lock);
		}

		public void Unlock()
		{
			Monitor.Exit(this.m_lock);
		}

		private static CImageMivolix* NewImage(bool isColor)
		{
			CImageMivolix* image = (CImageMivolix*)Module1.@new((uint)sizeof(CImageMivolix));
			return Module1.ImageConstruct(image, isColor);
		}
	}
}
