// A stand-in for the A* Pathfinding Project's Seeker, which NuGet does not serve; nothing here calls it.
using UnityEngine;

namespace Pathfinding {
	public class Seeker : MonoBehaviour {}
}
