using System;

namespace App.Fragments
{
    public class MultiObjectPicker
    {
    }
}
