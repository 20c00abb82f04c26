namespace QuizSilverlight.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel;
    using System.Windows.Ria;
    using System.Windows.Ria.Services;

    /// <summary>
    /// The DomainContext corresponding to the 'QuizService' DomainService.
    /// </summary>
    public sealed class QuizContext : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuizContext"/> class.
        /// </summary>
        public QuizContext() : 
                this((new WebDomainClient<IQuizServiceContract>(new System.Uri("QuizSilverlight-Web-QuizService.svc", System.UriKind.Relative))))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="QuizContext"/> class.
        /// </summary>
        /// <param name="serviceUri">DomainService Uri</param>
        public QuizContext(System.Uri serviceUri) : 
                this((new WebDomainClient<IQuizServiceContract>(serviceUri)))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the QuizContext class.
        /// </summary>
        /// <param name="domainClient">Instance of a domain client</param>
        public QuizContext(System.Windows.Ria.Services.DomainClient domainClient) : 
                base(domainClient)
        {
        }
        
        /// <summary>
        /// Gets the set of Answer entities in the container.
        /// </summary>
        public EntitySet<Answer> Answers
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Answer>();
            }
        }
        
        /// <summary>
        /// Gets the set of Participant entities in the container.
        /// </summary>
        public EntitySet<Participant> Participants
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Participant>();
            }
        }
        
        /// <summary>
        /// Gets the set of Question entities in the container.
        /// </summary>
        public EntitySet<Question> Questions
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Question>();
            }
        }
        
        /// <summary>
        /// Gets the set of WebSite entities in the container.
        /// </summary>
        public EntitySet<WebSite> WebSites
        {
            get
            {
                return base.EntityContainer.GetEntitySet<WebSite>();
            }
        }
        
        /// <summary>
        /// Creates a new EntityQuery{Answer} for the GetAnswerQuery query.
        /// </summary>
        public EntityQuery<Answer> GetAnswerQuery()
        {
            base.ValidateMethod("GetAnswerQuery", null);
            return base.CreateQuery<Answer>("GetAnswer", null, false, true);
        }
        
        /// <summary>
        /// Creates a new EntityQuery{Participant} for the GetParticipantQuery query.
        /// </summary>
        public EntityQuery<Participant> GetParticipantQuery()
        {
            base.ValidateMethod("GetParticipantQuery", null);
            return base.CreateQuery<Participant>("GetParticipant", null, false, true);
        }
        
        /// <summary>
        /// Creates a new EntityQuery{Question} for the GetQuestionQuery query.
        /// </summary>
        public EntityQuery<Question> GetQuestionQuery()
        {
            base.ValidateMethod("GetQuestionQuery", null);
            return base.CreateQuery<Question>("GetQuestion", null, false, false);
        }
        
        /// <summary>
        /// Creates a new EntityQuery{WebSite} for the GetWebSiteQuery query.
        /// </summary>
        public EntityQuery<WebSite> GetWebSiteQuery()
        {
            base.ValidateMethod("GetWebSiteQuery", null);
            return base.CreateQuery<WebSite>("GetWebSite", null, false, true);
        }
        
        protected override EntityContainer CreateEntityContainer()
        {
            return new QuizContextEntityContainer();
        }
        
        #region Nested Types

        /// <summary>
        /// Implements the ServiceContract interface for the 'QuizService' DomainService.
        /// </summary>
        [ServiceContractAttribute()]
        public interface IQuizServiceContract
        {
            /// <summary>
            /// Begins an asynchronous call to the 'GetAnswer' operation.
            /// </summary>
            /// <param name="callback">The AsyncCallback delegate.</param>
            /// <param name="asyncState">The state object for the asynchronous request.</param>
            /// <returns>An IAsyncResult that references the asynchronous request.</returns>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/QuizService/GetAnswer", ReplyAction="http://tempuri.org/QuizService/GetAnswerResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/QuizService/GetAnswerDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetAnswer(System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Ends an asynchronous call to the 'GetAnswer' operation.
            /// </summary>
            /// <param name="result">The IAsyncResult representing the request.</param>
            System.Windows.Ria.Services.QueryResult<Answer> EndGetAnswer(System.IAsyncResult result);

            /// <summary>
            /// Begins an asynchronous call to the 'GetParticipant' operation.
            /// </summary>
            /// <param name="callback">The AsyncCallback delegate.</param>
            /// <param name="asyncState">The state object for the asynchronous request.</param>
            /// <returns>An IAsyncResult that references the asynchronous request.</returns>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/QuizService/GetParticipant", ReplyAction="http://tempuri.org/QuizService/GetParticipantResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/QuizService/GetParticipantDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetParticipant(System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Ends an asynchronous call to the 'GetParticipant' operation.
            /// </summary>
            /// <param name="result">The IAsyncResult representing the request.</param>
            System.Windows.Ria.Services.QueryResult<Participant> EndGetParticipant(System.IAsyncResult result);

            /// <summary>
            /// Begins an asynchronous call to the 'GetQuestion' operation.
            /// </summary>
            /// <param name="callback">The AsyncCallback delegate.</param>
            /// <param name="asyncState">The state object for the asynchronous request.</param>
            /// <returns>An IAsyncResult that references the asynchronous request.</returns>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/QuizService/GetQuestion", ReplyAction="http://tempuri.org/QuizService/GetQuestionResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/QuizService/GetQuestionDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetQuestion(System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Ends an asynchronous call to the 'GetQuestion' operation.
            /// </summary>
            /// <param name="result">The IAsyncResult representing the request.</param>
            System.Windows.Ria.Services.QueryResult<Question> EndGetQuestion(System.IAsyncResult result);

            /// <summary>
            /// Begins an asynchronous call to the 'GetWebSite' operation.
            /// </summary>
            /// <param name="callback">The AsyncCallback delegate.</param>
            /// <param name="asyncState">The state object for the asynchronous request.</param>
            /// <returns>An IAsyncResult that references the asynchronous request.</returns>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/QuizService/GetWebSite", ReplyAction="http://tempuri.org/QuizService/GetWebSiteResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/QuizService/GetWebSiteDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginGetWebSite(System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Ends an asynchronous call to the 'GetWebSite' operation.
            /// </summary>
            /// <param name="result">The IAsyncResult representing the request.</param>
            System.Windows.Ria.Services.QueryResult<WebSite> EndGetWebSite(System.IAsyncResult result);

            /// <summary>
            /// Begins an asynchronous call to the 'SubmitChanges' operation.
            /// </summary>
            /// <param name="changeSet">The change set.</param>
            /// <param name="callback">The AsyncCallback delegate.</param>
            /// <param name="asyncState">The state object for the asynchronous request.</param>
            /// <returns>An IAsyncResult that references the asynchronous request.</returns>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/QuizService/SubmitChanges", ReplyAction="http://tempuri.org/QuizService/SubmitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/QuizService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<System.Windows.Ria.ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);

            /// <summary>
            /// Ends an asynchronous call to the 'SubmitChanges' operation.
            /// </summary>
            /// <param name="result">The IAsyncResult representing the request.</param>
            System.Collections.Generic.IEnumerable<System.Windows.Ria.ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        
        internal sealed class QuizContextEntityContainer : EntityContainer
        {
            
            public QuizContextEntityContainer()
            {
                this.CreateEntitySet<Answer>(System.Windows.Ria.EntitySetOperations.None);
                this.CreateEntitySet<Participant>((System.Windows.Ria.EntitySetOperations.Add | 
                            (System.Windows.Ria.EntitySetOperations.Edit | System.Windows.Ria.EntitySetOperations.Remove)));
                this.CreateEntitySet<Question>(System.Windows.Ria.EntitySetOperations.None);
                this.CreateEntitySet<WebSite>(System.Windows.Ria.EntitySetOperations.None);
            }
        }
        #endregion
    }
}
