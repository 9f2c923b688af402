using UnityEngine;

namespace FootBallRush
{
	public class PathPoolManager : MonoBehaviour
	{
		#region public variables - Unity Inspector
		/// <summary>
		/// The path pieces in the order the player meets them.
		/// </summary>
		public Transform[] _Paths;
		public float _PathLength;
		#endregion

		/// <summary>
		/// The piece that the player has left moves ahead of the last one, with whatever was collected on it
		/// shown again.
		/// </summary>
		public void SwapPaths()
		{
			Transform passedPath = _Paths[0];
			passedPath.position = _Paths[_Paths.Length - 1].position + new Vector3(0, 0, _PathLength);
			foreach(Transform item in passedPath)
			{
				item.gameObject.SetActive(true);
			}

			for(int i = 1; i < _Paths.Length; i++)
			{
				_Paths[i - 1] = _Paths[i];
			}
			_Paths[_Paths.Length - 1] = passedPath;
		}
	}
}
