/*
 * Declares screenshot settings and counters only; it has no methods.
 */
using FluffyUnderware.Curvy;
using MyBox;
using P31.Utility;
using UnityEngine;

public class ScreenshotCamera : MonoBehaviour
{
	Camera _camera;
	public bool hideUI;
	public int superSize = 1;
	public string screenshotName = "Screenshot";

	private int shotNum;
	private string _filename;
}
