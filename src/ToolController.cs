/*
 * An empty MonoBehaviour that the scene adds to every spa tool.
 */
using UnityEngine;

public class ToolController : MonoBehaviour {
}
