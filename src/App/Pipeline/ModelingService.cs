/*
 * Converts each kind of request into a model result by passing its values to one of six injected
 * builders and wrapping what comes back in a holder type. The two corrotube requests give a
 * ModelViewState, and the two fragment requests give a FunctionResult. The three plate requests
 * give a ModelResultHolder, the LCS and path part requests give a PointResultHolder and a
 * GeometryResultHolder, and a request built on a single model object gives a ModelElementResult.
 * The C# compiler picks the path from the static type of the argument passed to Convert. The
 * fields are readonly and set only in the constructor, so no call depends on an earlier one and
 * the overloads can be used in any order.
 */
namespace App.Pipeline
{
    using App.Requests;
    using c;
    using App.Pipeline.Localization;
    using NLog;

    /// <summary>
    /// Преобразует запросы в объекты модели.
    /// </summary>
    internal class ModelingService : IModelConverter
    {
        #region Поля

        /// <summary>
        /// Receives LcsCorrotubeParameters or NamedCorrotubeParameters; the object it returns
        /// yields, through A(), the value wrapped in ModelViewState.
        /// </summary>
        private readonly K.ICorrotubeBuilder createCorrotubeBuilder;

        /// <summary>
        /// Shared by both fragment overloads: one builder overload takes a size plus a second
        /// object, and others take two or four model objects plus FirstObject() and SecondObject().
        /// </summary>
        private readonly K.ITargetFragmentBuilder createFragmentBuilder;
        /// <summary>
        /// Each Convert writes an Info entry at start and on success, and a Warn when a builder
        /// returns null where that is checked. Failures go through LoggerExtensions.LogError.
        /// </summary>
        private readonly NLog.ILogger log;

        /// <summary>
        /// Builds a CreatedLcs from a document, the request's size value and one of LCS, Node3D or
        /// a vertex TopolReference.
        /// </summary>
        private readonly k.ILcsPointBuilder createLcsPointStrictly;

        /// <summary>
        /// Used by all three plate overloads, which differ only in how many explicit points they
        /// pass (none, two or three).
        /// </summary>
        private readonly K.IPlatesBuilder createPlatesBuilder;

        /// <summary>
        /// Called only from Convert(LcsRequest); its J.JE result is stored in a PointResultHolder.
        /// </summary>
        private readonly K.IGenirTubeBuilder createGenirTubeBuilder;

        /// <summary>
        /// Called only from Convert(PathRequest); its CreatedParts result is stored in a
        /// GeometryResultHolder.
        /// </summary>
        private readonly K.IShovelPartsBuilder createShovelPartsBuilder;
        private readonly INativeApiApplicator nativeApiApplicator;

        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelingService"/> class.
        /// </summary>
        /// <param name="log">The log.</param>
        /// <param name="createGenirTubeBuilder">The create genir tube builder.</param>
        /// <param name="createShovelPartsBuilder">The create shovel parts builder.</param>
        /// <param name="createPlatesBuilder">The create plates builder.</param>
        /// <param name="createCorrotubeBuilder">The create corrotube builder.</param>
        /// <param name="createLcsPointStrictly">The create LCS point strictly.</param>
        /// <param name="createFragmentBuilder">The create fragment builder.</param>
        /// <param name="nativeApiApplicator">The native API applicator.</param>
        public ModelingService(NLog.ILogger log, K.IGenirTubeBuilder createGenirTubeBuilder, K.IShovelPartsBuilder createShovelPartsBuilder, K.IPlatesBuilder createPlatesBuilder, K.ICorrotubeBuilder createCorrotubeBuilder, k.ILcsPointBuilder createLcsPointStrictly, K.ITargetFragmentBuilder createFragmentBuilder, INativeApiApplicator nativeApiApplicator)
        {
            // Collaborators are stored as given. A null one only shows up as a
            // NullReferenceException inside the try block of the Convert overload that uses it,
            // where it is logged and rethrown.
            this.log = log;
            this.nativeApiApplicator = nativeApiApplicator;
            this.createFragmentBuilder = createFragmentBuilder;
            this.createLcsPointStrictly = createLcsPointStrictly;
            this.createCorrotubeBuilder = createCorrotubeBuilder;
            this.createPlatesBuilder = createPlatesBuilder;
            this.createShovelPartsBuilder = createShovelPartsBuilder;
            this.createGenirTubeBuilder = createGenirTubeBuilder;
        }

        #endregion

        #region Методы Public

        /// <summary>
        /// Создает контейнер по запросу с ЛСК.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns></returns>
        public ModelViewState Convert(LcsLookupRequest parameters)
        {
            // Every Convert follows the same pattern: log the start, build, log the result, and on
            // any exception log through LogError and rethrow with throw; so the original stack trace
            // is kept.
            try
            {
                this.log.Info(LocalizedStrings.Text06());
                // The face, target and activity values are set through the K.CorrotubeParametersBase view after
                // construction, so they must be applied before the builder reads the object on the
                // next lines.
                K.LcsCorrotubeParameters realParameters = new K.LcsCorrotubeParameters(parameters.Document, parameters.Host, parameters.LCS);
                ((K.CorrotubeParametersBase)realParameters).A(parameters.Target);
                ((K.CorrotubeParametersBase)realParameters).A(parameters.PrimaryFace);
                ((K.CorrotubeParametersBase)realParameters).a(parameters.SecondaryFace);
                ((K.CorrotubeParametersBase)realParameters).A(parameters.IsActive);

                // This variable holds the same reference as realParameters, so the builder
                // receives the values set above through the base-class view.
                K.LcsCorrotubeParameters realParameters1 = realParameters;
                // Options on the container is not assigned on this path, unlike in the
                // NamedRequest overload.
                var fragmentCreator = this.createCorrotubeBuilder.A(realParameters1);
                var container = new ModelViewState(fragmentCreator.A());

                this.log.Info(LocalizedStrings.Text07());
                return container;
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text08(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает контейнер по именованному запросу.
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public ModelViewState Convert(NamedRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text09());
                // The NamedRequest constructor stores Size without a null check, so a null value
                // reaches NamedCorrotubeParameters unchanged.
                K.NamedCorrotubeParameters realParameters = new  K.NamedCorrotubeParameters (parameters.Document, parameters.Host, parameters.Size);
                ((K.CorrotubeParametersBase)realParameters).A(parameters.Target);
                ((K.CorrotubeParametersBase)realParameters).A(parameters.PrimaryFace);
                ((K.CorrotubeParametersBase)realParameters).a(parameters.SecondaryFace);
                ((K.CorrotubeParametersBase)realParameters).A(parameters.IsActive);
                // Label and Opposite exist only on the named parameters. NamedRequest defaults
                // them to ei.rx and true, so the builder still gets values when the caller never
                // sets them.
                realParameters.A(parameters.Label);
                realParameters.A(parameters.Opposite) ;

                K.NamedCorrotubeParameters realParameters1 = realParameters;
                K.ICorrotubeResult fragmentCreator = this.createCorrotubeBuilder.A(realParameters1);
                var container = new ModelViewState(fragmentCreator.A());
                // Options is copied from the builder result's a() after the container is built;
                // this is the only step the LCS lookup overload does not have.
                container.Options = fragmentCreator.a();
                this.log.Info(LocalizedStrings.Text10());
                return container;
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text11(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает фрагмент по запросу.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns></returns>
        public FunctionResult Convert(QueryRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text12());
                // Only the request's Size and SecondObject() are passed here; FirstObject() is not
                // read on this path.
                var corrotube = this.createFragmentBuilder.A(parameters.Document(), parameters.ObjectBuilder(), parameters.Size, parameters.SecondObject());
                // A null fragment is not treated as an error: it is logged as a warning and null
                // is returned. Callers must test the result for null rather than rely on an
                // exception.
                if (corrotube == null)
                {
                    this.log.Warn(LocalizedStrings.Text13());
                    return null;
                }

                this.log.Info(LocalizedStrings.Text14());
                return new FunctionResult(corrotube);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text15(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает фрагмент по объектам модели.
        /// </summary>
        /// <param name="parameters"> </param>
        /// <returns> </returns>
        public FunctionResult Convert(ModelObjectsRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text16());
                f.BuiltFragment createdGenirTube = null;
                // The four-object overload is used only when both Tertiary and Quaternary are set.
                // For example, with Tertiary set and Quaternary null, both are ignored and the
                // call goes to Primary and Secondary, and Secondary may itself still be null.
                if (parameters.Tertiary != null && parameters.Quaternary != null)
                {
                    createdGenirTube = this.createFragmentBuilder.A(parameters.Document(), parameters.ObjectBuilder(), parameters.Primary, parameters.Tertiary, parameters.Quaternary, parameters.FirstObject(), parameters.SecondObject());
                }
                else
                {
                    createdGenirTube = this.createFragmentBuilder.A(parameters.Document(), parameters.ObjectBuilder(), parameters.Primary, parameters.Secondary, parameters.FirstObject(), parameters.SecondObject());
                }

                // Null handling matches Convert(QueryRequest): a warning is logged and the caller
                // receives null instead of a FunctionResult.
                if (createdGenirTube == null) 
                {
                   this.log.Warn(LocalizedStrings.Text17()); 
                   return null;
                }
                this.log.Info(LocalizedStrings.Text18());
                return new FunctionResult(createdGenirTube);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text19(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает пластины.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns></returns>
        public ModelResultHolder Convert(LinearPointsRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text24());
                // No explicit points are passed here. The request's PointsKind reaches the builder
                // as PointsRequestKind._10, because LinearPointsRequest fixes it in its base call.
                var plates = this.createPlatesBuilder.A(
                    parameters.Document(),
                    parameters.DataContext(),
                    parameters.PointsLCS,
                    parameters.Direction,
                    parameters.BasePoint,
                    parameters.PointsKind,
                    parameters.PointsMode,
                    parameters.IsReversed,
                    parameters.LengthParameter,
                    parameters.OffsetParameter,
                    parameters.AngleParameter,
                    parameters.IsClosed);

                // The builder result is wrapped without a null test, so a null plates value comes
                // back inside a ModelResultHolder rather than as null.
                this.log.Info(LocalizedStrings.Text25());
                return new ModelResultHolder(plates);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text26(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает пластины.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns></returns>
        public ModelResultHolder Convert(TwoPointsRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text27());
                // The argument order matches the linear overload with First and Second inserted
                // after Direction. PointsKind arrives as PointsRequestKind._01 from
                // TwoPointsRequest.
                var plates = this.createPlatesBuilder.A(
                    parameters.Document(),
                    parameters.DataContext(),
                    parameters.PointsLCS,
                    parameters.Direction,
                    parameters.First,
                    parameters.Second,
                    parameters.BasePoint,
                    parameters.PointsKind,
                    parameters.PointsMode,
                    parameters.IsReversed,
                    parameters.LengthParameter,
                    parameters.OffsetParameter,
                    parameters.AngleParameter,
                    parameters.IsClosed);

                this.log.Info(LocalizedStrings.Text28());
                return new ModelResultHolder(plates);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text29(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает пластины.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns></returns>
        public ModelResultHolder Convert(ThreePointsRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text30());
                // Third follows Second in the argument list. PointsKind arrives as
                // PointsRequestKind._00, which ThreePointsRequest fixes in its base call.
                var plates = this.createPlatesBuilder.A(
                    parameters.Document(),
                    parameters.DataContext(),
                    parameters.PointsLCS,
                    parameters.Direction,
                    parameters.First,
                    parameters.Second,
                    parameters.Third,
                    parameters.BasePoint,
                    parameters.PointsKind,
                    parameters.PointsMode,
                    parameters.IsReversed,
                    parameters.LengthParameter,
                    parameters.OffsetParameter,
                    parameters.AngleParameter,
                    parameters.IsClosed);

                this.log.Info(LocalizedStrings.Text31());
                return new ModelResultHolder(plates);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text32(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает детали по запросу с ЛСК.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns>Результат создания.</returns>
        public PointResultHolder Convert(LcsRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text33());
                // This check sits inside the try, so a null request is also logged through LogError
                // before the exception leaves.
                if (parameters == null)
                {
                    throw new System.ArgumentNullException(LocalizedStrings.Text34());
                }

                // Here the data context comes before the document, the reverse of the order used
                // by the plate and path builders.
                var shovelParts = this.createGenirTubeBuilder.A(parameters.DataContext(), parameters.Document(), parameters.LCS, parameters.Name, parameters.BasePoint, parameters.Enabled);
                // Unlike the fragment overloads, a null result still returns a holder that wraps
                // null; only the log level differs, so callers must check Result() for null.
                if (shovelParts == null)
                {
                    this.log.Warn(LocalizedStrings.Text35());
                }
                else
                {
                    this.log.Info(LocalizedStrings.Text36());
                }

                return new PointResultHolder(shovelParts);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text37(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает детали по пути.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns>Результат создания.</returns>
        public GeometryResultHolder Convert(PathRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text38());
                // Uses the same null-request handling and the same Text34 message as
                // Convert(LcsRequest).
                if (parameters == null)
                {
                    throw new System.ArgumentNullException(LocalizedStrings.Text34());
                }

                // When the caller leaves them unset, PathRequest supplies new Parameter(0),
                // PathResultMode._01 and true for Parameter, ResultMode and AllowReuse.
                var shovelParts = this.createShovelPartsBuilder.A(parameters.Document(), parameters.Path, parameters.DataContext(), parameters.Direction, parameters.Parameter, parameters.ResultMode, parameters.AllowReuse);
                // As in the LCS part path, a null result is wrapped in a GeometryResultHolder and
                // only the log level changes.
                if (shovelParts == null)
                {
                    this.log.Warn(LocalizedStrings.Text39());
                }
                else
                {
                    this.log.Info(LocalizedStrings.Text40());
                }

                return new GeometryResultHolder(shovelParts);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text41(), ex);
                throw;
            }
        }

        /// <summary>
        /// Converts the LCS context.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>
        /// Результат создания.
        /// </returns>
        /// <exception cref="System.NotImplementedException"></exception>
        public ResultHandle Convert(LcsContext parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text42());
                throw new System.NotImplementedException();
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text43(), ex);
                throw;
            }
        }

        /// <summary>
        /// Создает ЛСК в заданной точке.
        /// </summary>
        /// <param name="parameters">Параметры создания.</param>
        /// <returns> Созданная ЛСК. </returns>
        public ModelElementResult Convert(ModelObjectRequest parameters)
        {
            try
            {
                this.log.Info(LocalizedStrings.Text20());
                // The object is tested in order: LCS, then Node3D, then a TopolReference whose
                // Topol is a ModelVertex. The ModelObjectRequest constructors accept only these
                // three types, so the final else is reached by a TopolReference to anything other
                // than a vertex.
                k.CreatedLcs createdLcs;
                if(parameters.ModelObject() is TFlex.Model.Model3D.LCS)
                {
                    // Owner() returns the request's k.kD size, which the ModelObjectRequest
                    // constructor guarantees is non-null. The as cast cannot give null right after
                    // a passing is test.
                    createdLcs = this.createLcsPointStrictly.A(parameters.Document(), parameters.Owner(), parameters.ModelObject() as TFlex.Model.Model3D.LCS);
                }
                else if (parameters.ModelObject() is TFlex.Model.Model3D.Node3D)
                {
                    createdLcs = this.createLcsPointStrictly.A(parameters.Document(), parameters.Owner(), parameters.ModelObject() as TFlex.Model.Model3D.Node3D);
                }
                else if (parameters.ModelObject() is TFlex.Model.Model3D.TopolReference && (parameters.ModelObject() as TFlex.Model.Model3D.TopolReference).Topol is TFlex.Model.Model3D.Geometry.ModelVertex)
                {
                    // This branch calls Topol a second time through a fresh cast when passing the
                    // reference on; the builder receives the TopolReference itself, not the
                    // vertex.
                    createdLcs = this.createLcsPointStrictly.A(parameters.Document(), parameters.Owner(), parameters.ModelObject() as TFlex.Model.Model3D.TopolReference);
                }
                else
                {
                    // The ArgumentException is raised inside the try, so it is logged through
                    // LogError before it reaches the caller.
                    throw new System.ArgumentException(LocalizedStrings.Text21());
                }                
                this.log.Info(LocalizedStrings.Text22());

                return new ModelElementResult(createdLcs);
            }
            catch (System.Exception ex)
            {
                global::Logging.LoggerExtensions.LogError(this.log, LocalizedStrings.Text23(), ex);
                throw;
            }
        }

        #endregion
    }
}
