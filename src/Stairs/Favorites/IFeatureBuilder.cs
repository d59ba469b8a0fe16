/*
 * Declares contracts for applying a saved staircase state and for creating and listing model
 * objects of straight stairs, plus two enums with two values each.
 */
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Stairs.Favorites
{
    public interface IApplier
    {
        void Apply(StaircaseFavoriteState state);
    }

    internal enum Switch
    {
        Off,
        On
    }

    public enum Availability
    {
        Disabled,
        Enabled
    }

    public interface IFeatureBuilder : IDisposable
    {
        /// <summary>
        /// When callers omit them, option defaults to false and points defaults to null.
        /// </summary>
        LcsPointsSource CreateFeature(Document document, ObjectId firstId, ObjectId secondId, ModelObject modelObject, int index, bool flag, StraightStairs stairs, bool option = false, PointsLCS points = null);
        IReadOnlyList<ModelObject> GetModelObjects(Document document, StraightStairs stairs);
    }
}
