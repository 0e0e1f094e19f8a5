/*
 * Keeps a string behind weak references so it can be reclaimed and rebuilt on demand. Resolve
 * returns the live weak target if any; otherwise, under SyncLock and then the state lock, it
 * copies the tracked string or decodes stored bytes, and Attach rebinds the handle to that
 * string's cache entry. Struct copies share one Handle, so a rebind is seen by all of them, while
 * Assign gives only this copy a new handle.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// 弱引用缓存的字符串
/// </summary>
public struct WeakString
{
	/// <summary>
	/// 字符串句柄
	/// </summary>
	private Handle handle;

	/// <summary>
	/// 新建弱引用缓存的字符串
	/// </summary>
	/// <param name="text"></param>
	public WeakString(string text)
	{
		this.handle = new Handle {
			Holder = StringCodec.CreateHolder(text)
		};
	}

	/// <summary>
	/// 弱引用状态表
	/// </summary>
	private static readonly ConditionalWeakTable<string, CacheEntry> Cache = new ConditionalWeakTable<string, CacheEntry>();

	/// <summary>
	/// 线程锁对象
	/// </summary>
	private static readonly object SyncLock = new object();

	/// <summary>
	/// 尝试读取仍存活的字符串
	/// </summary>
	/// <param name="arg"></param>
	/// <returns></returns>
	private bool TryGetCached(out string arg)
	{
		arg = null;
		WeakHolder holder;
		// A missing handle or holder counts as a hit with null, so a reset or default value
		// resolves to null.
		if ((holder = this.handle?.Holder) == null) {
			return true;
		}

		arg = holder.WeakTarget?.Target as string;
		if (arg != null) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 得到字符串
	/// </summary>
	/// <returns></returns>
	public string Resolve()
	{
		string payload;
		if (this.TryGetCached(out payload)) {
			return payload;
		}

		lock (SyncLock) {
			// Rechecked under the lock since another thread may have rebound the holder.
			if (this.TryGetCached(out payload)) {
				return payload;
			}

			LockedState state = this.handle.Holder.State;
			byte[] data;
			bool loaded;
			lock (state.SyncRoot) {
				data = state.Data;
				loaded = state.IsLoaded;
				if (state.IsReady) {
					if (data == null) {
						throw new Exception(MessageTable.GetString(-583040462));
					}
				} else {
					string text = this.handle.Holder.TrackedTarget?.Target as string;
					if (text == null) {
						throw new Exception(MessageTable.GetString(-583039489));
					}

					// Not yet ready: copy the resurrection-tracking target, then pass the original
					// to StringCodec.Wipe.
					payload = string.Copy(text);
					StringCodec.Wipe(text);
				}

				state.IsReady = true;
			}

			// Still null only on the ready path, where the text is rebuilt from bytes read under
			// the state lock.
			if (payload == null) {
				payload = StringCodec.Decode(data, loaded);
			}

			this.Attach(payload);
		}

		return payload;
	}

	/// <summary>
	/// 绑定字符串对应的缓存项
	/// </summary>
	/// <param name="arg"></param>
	private void Attach(string arg)
	{
		CacheEntry entry;
		// Keys compare by reference, so an equal but distinct string instance gets its own entry
		// and holder.
		if (!Cache.TryGetValue(arg, out entry)) {
			WeakHolder holder = new WeakHolder {
				State = new LockedState(),
				WeakTarget = new WeakReference(arg),
				TrackedTarget = new WeakReference(arg, true)
			};
			entry = new CacheEntry(arg, holder, holder.State);
			Cache.Add(arg, entry);
		}

		this.handle.Holder = entry.Holder;
	}

	/// <summary>
	/// 设置字符串
	/// </summary>
	/// <param name="arg"></param>
	public void Assign(string arg)
	{
		lock (SyncLock) {
			if (arg == null) {
				this.handle = null;
			} else {
				this.handle = new Handle();
				this.Attach(arg);
			}
		}
	}

	/// <summary>
	/// 清除字符串
	/// </summary>
	public void Reset()
	{
		this.Assign(null);
	}
}
