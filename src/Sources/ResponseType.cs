/*
 * Lists the answers a response can carry, such as Abort, Skip or Retry.
 */
namespace ZalreRa.Sources
{
    public enum ResponseType { None, Abort, Skip, Retry, IgnoreError };
}
