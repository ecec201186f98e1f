// The start: does the Unity host's part for this game and no more. It makes the scene objects the
// code looks up, adds Entry as Unity would, then runs frames until Application.Quit is called.
// Each line on standard input is a key or button name (Escape, Space, Jump ...) pressed for one frame,
// or Pause / Resume: the host's pause and resume.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using Scripts;
using UnityEngine;

class Program
{
    static void Main()
    {
        ConcurrentQueue<string> keys = new ConcurrentQueue<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = System.Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0)
                    keys.Enqueue(line.Trim());
            }
        });
        reader.IsBackground = true;
        reader.Start();

        new GameObject("PanleMgr");
        new GameObject("Main").AddComponent<Entry>();

        Stopwatch clock = Stopwatch.StartNew();
        long frame = 0;
        while (!Host.QuitRequested)
        {
            if (keys.TryDequeue(out string key) && (key == "Pause" || key == "Resume"))
                Host.Pause(key == "Pause");
            else if (key != null)
                Host.PressKey(key);
            Host.Frame();
            frame++;
            int wait = (int)(frame * Host.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0)
                Thread.Sleep(wait);
        }
    }
}
