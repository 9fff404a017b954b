public static class BlackboxUtils
{
    public static uint[] tmpBitmapForException;
}
