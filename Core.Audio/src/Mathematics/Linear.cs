/*
 * Converts a linear ratio to decibels by scaling its natural logarithm; zero gives negative
 * infinity.
 */
using System;

namespace Core.Audio.Mathematics
{
    public class Linear
    {
        private const Double LinearToDbCoefficient = 8.685889638065037;

        public static Double ToDecibels(Double linear)
        {
            return Math.Log(linear) * LinearToDbCoefficient;
        }
    }
}
