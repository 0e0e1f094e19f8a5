/*
 * Returns a byte accessor, preferring a ByteStore that passes a write, read-back and clear
 * self-check, and otherwise falling back to a ByteListStore.
 */
using System;
using System.Threading;

static class StoreProvider
{
    public static IByteAccessor Create()
    {
        return TryCreateStore() ?? new ByteListStore();
    }

    private static IByteAccessor TryCreateStore()
    {
        try
        {
            var handle = new ByteStore();
            if (!Verify(handle))
            {
                handle.Dispose();
                // A store that fails the check is disposed first, since the caller only receives
                // null.
                return null;
            }

            return handle;
        }
        catch (Exception ex) when (!IsCritical(ex)) { }

        return null;
    }

    private static bool IsCritical(Exception exception)
        => exception is ThreadAbortException || exception is ThreadInterruptedException;

    private static bool Verify(IByteAccessor accessor)
    {
        var sample = new byte[] { 0x00, 0x82, 0xFF };

        for (int i = 0; i < sample.Length; i++)
        {
            var value = sample[i];

            accessor.WriteByte(i, ref value);
        }

        // Three sample bytes at indexes 0 to 2 must give length 3.
        if (accessor.GetLength() != sample.Length)
            return false;

        for (int i = 0; i < sample.Length; i++)
        {
            accessor.TryReadByte(i, out var value);
            if (value != sample[i])
                return false;
        }

        accessor.Clear();
        if (accessor.GetLength() != 0)
            return false;

        return true;
    }
}
