using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts the game as the player does, one test at a time, and finds what the last frame drew.
	/// </summary>
	public static class Harness
	{
		static List<(FieldInfo field, object value)> statics;

		/// <summary>
		/// Host.Reset, App42Server.Reset, the game's statics back to their start values,
		/// Scenes.Register, Host.LoadScene(scene) and one frame.
		/// </summary>
		public static void Boot(string scene = "MainMenu")
		{
			Host.Reset();
			App42Server.Reset();
			RestoreStatics();
			Scenes.Register();
			Host.LoadScene(scene);
			Host.Frame();
		}

		// Every static field of the game assembly's types, snapshotted once after their static
		// constructors ran (before the first Boot), written back at each Boot.
		static void RestoreStatics()
		{
			if (statics == null)
			{
				statics = new List<(FieldInfo, object)>();
				foreach (Type t in typeof(GameManager).Assembly.GetTypes())
				{
					if (t.IsGenericTypeDefinition)
						continue;
					try { RuntimeHelpers.RunClassConstructor(t.TypeHandle); } catch (Exception) { }
				}
				foreach (Type t in typeof(GameManager).Assembly.GetTypes())
				{
					if (t.IsGenericTypeDefinition)
						continue;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !(f.IsInitOnly && !f.FieldType.IsValueType && f.FieldType != typeof(string)))
							statics.Add((f, Copy(f.GetValue(null))));
				}
			}
			foreach (var (field, value) in statics)
			{
				try { field.SetValue(null, Copy(value)); } catch (Exception) { }
			}
		}

		// Lists, dictionaries and arrays get a fresh copy, so what one test adds does not reach the next.
		static object Copy(object value)
		{
			if (value is Array array)
				return array.Clone();
			if (value is System.Collections.ICollection)
			{
				ConstructorInfo ctor = value.GetType().GetConstructors().FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters()[0].ParameterType.IsInstanceOfType(value) && c.GetParameters()[0].ParameterType != typeof(int));
				if (ctor != null)
					return ctor.Invoke(new[] { value });
			}
			return value;
		}

		/// <summary>
		/// GameStates.SetCurrent_State_TO(state) and one frame.
		/// </summary>
		public static void Go(GAME_STATE state)
		{
			GameStates.SetCurrent_State_TO(state);
			Host.Frame();
		}

		/// <summary>
		/// The first item of the last frame whose text (or texture name) is text, or null.
		/// </summary>
		public static Drawn Find(string text)
		{
			return Host.Screen.FirstOrDefault(d => d.Text == text);
		}

		public static bool Shows(string text)
		{
			return Find(text) != null;
		}

		/// <summary>
		/// Each of the texts was drawn, in this order (later is on top).
		/// </summary>
		public static void DrawnInOrder(params string[] texts)
		{
			List<string> drawn = Host.Screen.Select(d => d.Text).ToList();
			int at = -1;
			foreach (string text in texts)
			{
				at = drawn.IndexOf(text, at + 1);
				Assert.True(at >= 0, text + " is not drawn after the items before it in: " + string.Join(", ", texts));
			}
		}

		/// <summary>
		/// Clicks the centre of the first enabled button drawn as text, then runs one frame.
		/// </summary>
		public static void Tap(string text)
		{
			Drawn button = Host.Screen.FirstOrDefault(d => d.Kind == "Button" && d.Enabled && d.Text == text);
			Assert.True(button != null, "No enabled button " + text + " on the screen of " + GameStates.currentState);
			Host.Click(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2);
			Host.Frame();
		}

		public static GameManager GM
		{
			get { return GameManager.SharedInstance; }
		}
	}

	/// <summary>
	/// An HTTP server on 127.0.0.1 for the game's downloads: each request is answered "hello <path>"
	/// (500 "busy" while Failures lasts).
	/// </summary>
	public class LocalServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly BlockingCollection<string> requests = new BlockingCollection<string>();
		public int Failures;
		public string Prefix;

		public LocalServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Prefix = "http://127.0.0.1:" + port + "/";
			listener.Prefixes.Add(Prefix);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					bool fail = Interlocked.Decrement(ref Failures) >= 0;
					context.Response.StatusCode = fail ? 500 : 200;
					byte[] body = Encoding.UTF8.GetBytes(fail ? "busy" : "hello " + context.Request.Url.AbsolutePath);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
					requests.Add(context.Request.RawUrl);
				}
			}
			catch (Exception) { }
		}

		// The path and query of the next request answered.
		public string Next() { Assert.True(requests.TryTake(out string item, 10000), "no request"); return item; }

		// The client gets the whole answer before the listener goes (a failed download would be retried).
		public void Dispose() { Thread.Sleep(200); listener.Close(); }
	}
}
