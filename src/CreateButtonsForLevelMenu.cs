/*
 * Rebuilds a grid with one button per level file each time the object is enabled, then enables the
 * UIGrid to lay the buttons out. If the folder is missing, it only logs an error and the grid
 * stays empty.
 */
using UnityEngine;
using IO = System.IO;
using System.Linq;

public class CreateButtonsForLevelMenu : MonoBehaviour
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
		// Old buttons are destroyed first so that repeated enables don't stack duplicate buttons.
		NGUITools.DestroyChildren(grid.transform);
		var folderPath = IO.Path.Combine(Application.dataPath, "Game/LevelEditor/Levels");
		if (IO.Directory.Exists(folderPath))
		{
			print("DirectoryExists");
			var folder = new IO.DirectoryInfo(folderPath);
			var files = folder.GetFiles();

			// Forest.txt gives a button labelled Forest, while Forest.txt.meta is skipped.
			var textFiles = files.Where(f => (f.Attributes & IO.FileAttributes.Hidden) == 0 && f.Extension != ".meta");

			foreach (var file in textFiles)
			{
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
