/*
 * Defines a two-value presentation kind plus plain structs holding quiz display entries (name,
 * number, index) and result buckets bounded by decimal from and to values with a count.
 */
using System;
using System.Linq;
using RainUtils;

namespace Rain.Data.Lesson
{
    public enum PresentationType { Normal, Paper }
    public struct QuizShowData
    {
        public string Name;
        public int Num;
        public int Index;
    }
    public struct QuizRusultData
    {
        public decimal from;
        public decimal to;
        public int count;
    }
}
