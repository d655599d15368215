/*
 * Rebuilds the grid with one button per pattern file each time the object is enabled, then enables
 * the UIGrid afterwards. If the folder is missing, it only logs an error.
 */
using UnityEngine;
using IO = System.IO;
using System.Linq;

public class CreateButtonsForMenu : MonoBehaviour
{
	[SerializeField]
	private GameObject buttonPrefab;
	[SerializeField]
	private GameObject grid;

	private void Update()
	{

	}

	public void OnEnable()
	{
		// Clearing first keeps repeated enables from stacking duplicate buttons.
		NGUITools.DestroyChildren(grid.transform);
		var folderPath = IO.Path.Combine(Application.dataPath, "Game/LevelEditor/Patterns");
		if (IO.Directory.Exists(folderPath))
		{
			print("DirectoryExists");
			var folder = new IO.DirectoryInfo(folderPath);
			var files = folder.GetFiles();

			// Hidden and .meta files are excluded so they do not appear as patterns.
			var textFiles = files.Where(f => (f.Attributes & IO.FileAttributes.Hidden) == 0 && f.Extension != ".meta");

			foreach (var file in textFiles)
			{
				// Only the last extension is stripped, so Spiral.v2.txt is labelled Spiral.v2.
				var fileName = IO.Path.GetFileNameWithoutExtension(file.ToString());
				var newButton = NGUITools.AddChild(grid.gameObject, buttonPrefab);
				print("Making a button");
				newButton.GetComponentInChildren<UILabel>().text = fileName;

			}
			grid.GetComponent<UIGrid>().enabled = true;
		}
		else
		{
			Debug.LogError("Don't exist this folder !!!");
		}
	}
}
