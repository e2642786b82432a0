/*
 * Plays a looping alert icon animation from fourteen PNG frames loaded beside the executable.
 * Ticks of the Windows Forms timer started by Animate only call the caller's handler; the frame
 * advances solely through UpdateFrame, which wraps back to the first frame. Dispose releases the
 * timer and images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SupportTool.Displays
{
	public class MultiImageAnimationDrawer : IDisposable
	{
		public Image CurrentFrameImage => _frameImages[_nextDrawFrameIndex];

		/// <summary>
		/// Each instance loads and owns its own 14 frames, so Count is 14.
		/// </summary>
		private List<Image> _frameImages = new List<Image>();
		private int _nextDrawFrameIndex;
		private Timer _timer;

		public MultiImageAnimationDrawer()
		{
			string folderPath = Path.Combine(Application.StartupPath, "Images", "AlertIcon", "Alert");
			// For i = 3 this opens Alert03.png in the AlertIcon folder; a missing file makes the
			// constructor throw.
			string format = folderPath + "{0:D2}.png";
			for (int i = 1; i <= 14; i++) { _frameImages.Add(Image.FromFile(string.Format(format, i))); }
		}

		public void Animate(EventHandler onFrameChangedHandler)
		{
			// Disposing the earlier timer keeps a repeated call from leaving it running and firing
			// the old handler.
			if (_timer != null) { _timer.Dispose(); }

			_timer = new Timer() { Interval = 100 };

			_timer.Tick += (_, __) => onFrameChangedHandler.Invoke(this, new EventArgs());

			_timer.Start();
		}
		public void Stop() => _timer?.Stop();


		/// <summary>次に描画するフレーム画像を指定します。</summary>
		public void UpdateFrame()
		{
			//フレーム画像インデックスを次のフレームにします
			_nextDrawFrameIndex += 1;

			//フレーム画像インデックスが末尾に到達した場合は、先頭にループします
			if (_nextDrawFrameIndex >= _frameImages.Count) { _nextDrawFrameIndex = 0; }

			// Restarting resets the 100 ms countdown, so the next tick comes a full interval after
			// this frame change.
			_timer?.Stop();
			_timer?.Start();
		}

		#region IDisposable Support
		private bool disposedValue = false; // 重複する呼び出しを検出するには

		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					_timer?.Dispose();
					foreach (Image frameImage in _frameImages) { frameImage.Dispose(); }
				}
				disposedValue = true;
			}
		}

		public void Dispose() => Dispose(true);

		#endregion
	}
}
