/*
 * Sorts the cameras of a CVision into groups and looks groups up by camera number. MakeGroups
 * rebuilds the list from scratch, and the lookup members read that list. Cameras are numbered from
 * 1, and so is the group indexer. Each SCameraGroup keeps its members as camera numbers and holds
 * the CVision so it can check the video displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{
internal class SCameraGroup
{
	/// <summary>
	/// Scans every video display for each camera in the group. An enabled display set to camera 0
	/// counts for any group, so it alone makes this true. The break leaves only the inner loop, so
	/// the outer loop still runs to the end.
	/// </summary>
	public bool HasDisplay
	{
		get {
			int i;
			bool rtn = false;
			for (i = 0; i < Cameras.Count; i++) {
				foreach (ctlVideoDisplay tdisp in m_vision.VideoDisplays) {
					if (tdisp.VideoEnabled) {
						if (tdisp.Camera == 0 || tdisp.Camera == Cameras[i]) {
							rtn = true;
							break;
						}
					}
				}
			}
			return rtn;
		}
	}

	public SCameraGroup(CVision vision)
	{
		m_vision = vision;
		Cameras = new List<int>();
		StatusUpdated = false;
	}

	public bool StatusUpdated;

	public List<int> Cameras;
	public CVision m_vision;
}

internal class CCameraGroups : IEnumerable
{
	public CCameraGroups(CVision vision)
	{
		m_vision = vision;
		m_groups = new System.Collections.Generic.List<SCameraGroup>();
	}

	/// <summary>
	/// One-based: index 1 returns m_groups[0]. Index 0, a negative index or one past Count returns
	/// null instead of throwing.
	/// </summary>
	public SCameraGroup this[int index]
	{
		get {
			if (index > 0 && index <= m_groups.Count) {
				return m_groups[index - 1];
			}
			return null;
		}
	}

	public virtual IEnumerator GetEnumerator()
	{
		IEnumerator enumerator;
		enumerator = (System.Collections.IEnumerator)m_groups.GetEnumerator();
		return enumerator;
	}

	/// <summary>
	/// Returns the first group that lists the camera, or null when no group does.
	/// </summary>
	public SCameraGroup GroupContainingCamera(int cameraNumber)
	{
		int i;
		SCameraGroup group = null;
		for (i = 0; i < m_groups.Count; i++) {
			group = m_groups[i];
			for (int j = 0; j < group.Cameras.Count; j++) {
				if (cameraNumber == group.Cameras[j]) {
					return group;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Every camera in m_vision.Cameras is visited in order from 1 to Count and joins the first
	/// group that has a matching member. Two real network cameras match when they share an IP
	/// address. Cameras that are each PCVision or virtual also match each other. Example: network
	/// cameras 1 and 2 share an IP and camera 3 is virtual, which gives the groups {1,2} and {3}.
	/// </summary>
	public void MakeGroups()
	{
		int j;
		SCameraGroup group;
		CCamera camera;
		bool inGroup;
		CCamera testCamera;
		group = null;
		testCamera = null;
		m_groups.Clear();
		for (int i = 1; i <= m_vision.Cameras.Count; i++) {
			camera = m_vision.Cameras[i];
			inGroup = false;
			foreach (SCameraGroup tgroup in m_groups) {
				for (j = 0; j < tgroup.Cameras.Count; j++) {
					testCamera = m_vision.Cameras[tgroup.Cameras[j]];
					if (camera.IsRealNetworkCamera && testCamera.IsRealNetworkCamera && camera.IPAddress == testCamera.IPAddress) {
						tgroup.Cameras.Add(camera.CameraNumber);
						inGroup = true;
						break;
					} else {
						if ((camera.Type == ECameraTypes.PCVision || camera.IsVirtual) && (testCamera.Type == ECameraTypes.PCVision || testCamera.IsVirtual)) {
							tgroup.Cameras.Add(camera.CameraNumber);
							inGroup = true;
							break;
						}
					}
				}
				// The inner break only leaves the member loop, so this stops the search over
				// groups once the camera has been placed.
				if (inGroup) {
					break;
				}
			}
			if (!inGroup) {
				group = new SCameraGroup(m_vision);
				group.Cameras.Add(camera.CameraNumber);
				m_groups.Add(group);
			}
		}
	}

	private System.Collections.Generic.List<SCameraGroup> m_groups;
	private CVision m_vision;
}

} // namespace jalmeTix
