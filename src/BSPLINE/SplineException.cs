/*
 * An ApplicationException subclass that carries only a message string.
 */
using System;
using NXOpen;
using NXOpen.UF;

namespace BSPLINE
{
    public class SplineException : ApplicationException
    {
        public SplineException(string msg) : base(msg)
        {

        }
    }

}
