/*
 * Loads the GolfCourse scene in the background while Update turns the load's progress into a whole
 * percentage each frame and OnGUI draws that figure over a full-screen texture.
 */
using System.Collections;
using UnityEngine;

public class Loading : MonoBehaviour
{
    private AsyncOperation async;

    public Texture2D tex;
    private int progress;

    public GUISkin skin;

    // Use this for initialization
    void Start()
    {
        print("Starting " + Time.time);

        StartCoroutine(WaitAndPrint(5));

        print("Before WaitAndPrint Finishes " + Time.time);
    }

    void OnGUI()
    {
        GUI.skin = skin;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);

        // The label only appears once the coroutine has created the load operation.
        if (async != null)
        {
            GUI.Label(
                new Rect(

                    Screen.width / 2 - 120,
                    Screen.height / 2,
                    500, 30
                    ), "加载中，请耐心等待(" + progress + "%)", "loadinglabel"
                );


        }
    }

    void Update()
    {
        if (async != null)
        {
            // The cast truncates, so a progress of 0.456 shows as 45.
            progress = (int)(async.progress * 100);
        }
    }

    IEnumerator WaitAndPrint(float waitTime)
    {
        async = Application.LoadLevelAsync("GolfCourse");

        // Suspends the coroutine until the scene load completes.
        yield return async;

        print("WaitAndPrint " + Time.time);
    }
}
