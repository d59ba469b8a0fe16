using System;

namespace m
{
    public class PreviewHost
    {
    }
}
