// Stand-in of the engine's coroutines: yield instructions and the scheduler that resumes them each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal Coroutines.Wait m_wait;
		internal object m_waitOn;
		internal double m_until;
		internal int m_readyFrame;
		internal bool m_done;
		internal readonly List<Coroutine> m_waiters = new List<Coroutine>();
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double m_until = -1;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_until < 0) m_until = Time.s_realtime + waitTime;
				if (Time.s_realtime + 1e-9 < m_until) return true;
				m_until = -1;
				return false;
			}
		}
	}

	// An operation that completes at the start of the next frame (its work, if any, is done then).
	public class AsyncOperation : YieldInstruction
	{
		internal Action m_work;
		internal int m_frame;
		bool m_isDone;
		public AsyncOperation() { m_frame = Time.frameCount; Coroutines.s_pendingOps.Add(this); }
		internal AsyncOperation(Action work) : this() { m_work = work; }
		public bool isDone { get { return m_isDone; } }
		/// <summary>
		/// A handler added after the operation completed is never called here, while Unity calls it
		/// at once in that case.
		/// </summary>
		public event Action<AsyncOperation> completed;
		internal void Complete()
		{
			if (m_isDone) return;
			try { if (m_work != null) m_work(); }
			catch (Exception e) { EngineHost.Fail(e); }
			m_isDone = true;
			Action<AsyncOperation> c = completed;
			if (c != null) { try { c(this); } catch (Exception e) { EngineHost.Fail(e); } }
		}
	}

	internal static class Coroutines
	{
		internal enum Wait { Frame, Seconds, EndOfFrame, Fixed, Custom, Async, Routine }
		internal static List<Coroutine> s_all = new List<Coroutine>();
		internal static List<AsyncOperation> s_pendingOps = new List<AsyncOperation>();

		public static void Clear() { s_all = new List<Coroutine>(); s_pendingOps = new List<AsyncOperation>(); }

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { m_owner = owner, m_routine = routine };
			c.m_stack.Push(routine);
			owner.m_coroutines.Add(c);
			s_all.Add(c);
			Step(c);
			return c;
		}

		public static void Stop(Coroutine c)
		{
			if (c.m_done) return;
			c.m_done = true;
			s_all.Remove(c);
			if (c.m_owner != null) c.m_owner.m_coroutines.Remove(c);
		}

		static void Finish(Coroutine c)
		{
			Stop(c);
			foreach (Coroutine w in c.m_waiters.ToArray()) if (!w.m_done) Step(w);
			c.m_waiters.Clear();
		}

		// Runs the routine until its next wait.
		static void Step(Coroutine c)
		{
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { EngineHost.Fail(e); Finish(c); return; }
				if (c.m_done) return;
				if (!more)
				{
					c.m_stack.Pop();
					if (c.m_stack.Count == 0) { Finish(c); return; }
					continue;
				}
				object y = top.Current;
				c.m_waitOn = y;
				int frame = Time.frameCount;
				c.m_readyFrame = frame + 1;
				if (y == null) { c.m_wait = Wait.Frame; return; }
				if (y is WaitForSeconds) { c.m_wait = Wait.Seconds; c.m_until = Time.s_time + ((WaitForSeconds)y).m_Seconds; return; }
				if (y is WaitForEndOfFrame) { c.m_wait = Wait.EndOfFrame; c.m_readyFrame = EngineHost.s_phase >= EngineHost.Phase.EndOfFrame ? frame + 1 : frame; return; }
				if (y is WaitForFixedUpdate) { c.m_wait = Wait.Fixed; c.m_readyFrame = EngineHost.s_phase >= EngineHost.Phase.Fixed ? frame + 1 : frame; return; }
				if (y is Coroutine)
				{
					Coroutine other = (Coroutine)y;
					if (other.m_done) continue;
					c.m_wait = Wait.Routine; other.m_waiters.Add(c); return;
				}
				if (y is AsyncOperation) { if (((AsyncOperation)y).isDone) continue; c.m_wait = Wait.Async; return; }
				if (y is CustomYieldInstruction)
				{
					bool keep;
					try { keep = ((CustomYieldInstruction)y).keepWaiting; }
					catch (Exception e) { EngineHost.Fail(e); Finish(c); return; }
					if (!keep) continue;
					c.m_wait = Wait.Custom; return;
				}
				if (y is IEnumerator) { c.m_stack.Push((IEnumerator)y); continue; }
				c.m_wait = Wait.Frame; return;
			}
		}

		static bool Ready(Coroutine c, bool endOfFrame, bool fixedStep)
		{
			if (Time.frameCount < c.m_readyFrame) return false;
			switch (c.m_wait)
			{
				case Wait.Frame: return !endOfFrame && !fixedStep;
				case Wait.Seconds: return !endOfFrame && !fixedStep && Time.s_time + 1e-6 >= c.m_until;
				case Wait.EndOfFrame: return endOfFrame;
				case Wait.Fixed: return fixedStep;
				case Wait.Async: return !endOfFrame && !fixedStep && ((AsyncOperation)c.m_waitOn).isDone;
				case Wait.Custom:
					if (endOfFrame || fixedStep) return false;
					try { return !((CustomYieldInstruction)c.m_waitOn).keepWaiting; }
					catch (Exception e) { EngineHost.Fail(e); Stop(c); return false; }
				default: return false;
			}
		}

		// Resumes the coroutines whose wait is over (after Update, after FixedUpdate, or at the end of the frame).
		public static void Resume(bool endOfFrame, bool fixedStep)
		{
			foreach (Coroutine c in s_all.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed) { Stop(c); continue; }
				if (Ready(c, endOfFrame, fixedStep)) Step(c);
			}
		}

		// Completes the async operations begun in an earlier frame.
		public static void CompleteOps()
		{
			foreach (AsyncOperation op in s_pendingOps.ToArray())
				if (op.m_frame < Time.frameCount) { s_pendingOps.Remove(op); op.Complete(); }
		}
	}
}
