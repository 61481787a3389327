/*
 * Declares the kinds of analysis outcome and a result struct that pairs one kind with a truth
 * flag.
 */
using UnityEngine;

public class ZL_StringCodeDef
{
    public enum AnalysisType
    {
        NULL,
        ERROR,

        IF_EXPRESSION,
        IF,

        EXPRESSION
    }
    public struct AnalysisResult
    {
        public AnalysisType type;
        public bool isTrue;
    }
}
