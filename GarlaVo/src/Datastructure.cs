/*
 * Plain value types and enums shared by the charting code: control layout and font settings, pen
 * settings, per-chart label parameters, and two-dimensional buffers for minimum, maximum and
 * average statistics.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarlaVo
{
    public struct ControlPositionType
    {
        public float Left;
        public float Top;
        public float Width;
        public float Height;
        public float FontSize;
        public string FontName;
        public long Fontcolor;
        public FontStyle FontStyle;
        public string TextAlign;
        public string Text;
        public string Shape;
        public float order;
        public string Name;

        /// <summary>
        /// Kept next to FontName, FontSize and FontStyle; nothing here keeps this Font object and
        /// those fields in step.
        /// </summary>
        public Font Font;
    }

    public struct GrapParaType
    {
        public Color chartlblColor;//绘图标签颜色
        public PEN_USE chartPen;//绘图输入信号颜色，位置，粗细
        public int chartValue; //绘图标签绝对值
        public Int16 chartPMBt;//绘制下降沿或者上升沿
    }

    public struct MaxMinDataType
    {
        /// <summary>
        /// These arrays are null until assigned, since the fields of a struct start at their
        /// default values.
        /// </summary>
        public double[,] minValue;       //每一个图被用作各通道的最小值
        public double[,] maxValue;       //每一个图被用作各通道的最大值
        public double[,] averagevalue;       //平均值
        public int[,] averageCount;   //平均值样本数
        public double[,] averageSum;  //平均和
        public bool[,] valueAxist;

        
    }

    public enum CursorDispMode
    {
        Val_0 = 0,
        MouseMove = 1,
        Val_2 = 2,
        Val_3 = 3
    }

    public struct PEN_USE
    {
        public Color Color;
        public float Width;
        public SmoothingMode SmoothingMode;
    }

    public enum LimitMode { Custom = 0, FollowChanel = 1, FollowGraph = 2 };

}
