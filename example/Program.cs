// Starts the game as the engine's host would: loads the main menu, then reads a line at a time, a
// button to click or Escape, runs one second of play (60 frames) after each and prints the screen.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool quit = false;
Application.quitting += () => quit = true;
Scenes.Register();
SceneManager.LoadScene("MainMenu");
PlayAndShow();
for (string line; !quit && (line = Console.ReadLine()) != null;)
{
	if (!Scenes.Click(line.Trim()))
	{
		Console.WriteLine("No button to click: " + line);
	}
	if (!quit)
	{
		PlayAndShow();
	}
}

void PlayAndShow()
{
	Scenes.Run(60);
	Console.WriteLine("== " + SceneManager.GetActiveScene().name);
	foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
	{
		Show(root.transform);
	}
}

// A line for each active UI element: a Text's text, a Button and whether it is on, a Slider's
// value, an Image's sprite and width; a colour other than white follows.
void Show(Transform item)
{
	if (!item.gameObject.activeSelf)
	{
		return;
	}
	string name = "  " + item.gameObject.name + ": ";
	Text text = item.GetComponent<Text>();
	Image image = item.GetComponent<Image>();
	Button button = item.GetComponent<Button>();
	Slider slider = item.GetComponent<Slider>();
	if (text != null)
	{
		Console.WriteLine(name + "\"" + text.text + "\"" + Tint(text));
	}
	if (image != null && image.enabled)
	{
		Console.WriteLine(name + "image " + image.overrideSprite?.name + " width " + image.rectTransform.sizeDelta.x.ToString("0.#") + Tint(image));
	}
	if (button != null)
	{
		Console.WriteLine(name + "button " + (button.interactable ? "on" : "off"));
	}
	if (slider != null)
	{
		Console.WriteLine(name + "slider " + slider.value);
	}
	for (int i = 0; i < item.childCount; i++)
	{
		Show(item.GetChild(i));
	}
}

string Tint(Graphic graphic)
{
	return graphic.color == Color.white ? "" : " " + graphic.color;
}
