public static class FileAccessHelper
{
}
