/*
 * Holds a single settable string in a mutable object that callers can share.
 */
namespace DordaVik.Forms
{
    public class OutParamWrapper
    {
        /// <summary>
        /// Starts as null until something assigns it.
        /// </summary>
        public string Value { get; set; }
    }
}
