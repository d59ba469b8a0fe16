using System;

namespace c
{
    public class DocumentServices
    {
    }
}
