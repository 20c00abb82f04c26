namespace QuizSilverlight.Web
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Ria;


    /// <summary>
    /// The Question entity.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/QuizSilverlight.Web")]
    public sealed class Question : global::System.Windows.Ria.Entity
    {
        
        #region Answer
        
        private global::System.Windows.Ria.EntityCollection<Answer> _answer;

        /// <summary>
        /// Gets the collection of Answer entities for which this entity is a foreign key (FK)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Question_Answer", "Id_Question", "Id_Question")]
        public global::System.Windows.Ria.EntityCollection<Answer> Answer
        {
            get
            {
                if ((this._answer == null))
                {
                    this._answer = new global::System.Windows.Ria.EntityCollection<Answer>(this, "Answer", this.FilterAnswer, this.AttachAnswer, this.DetachAnswer);
                }
                return this._answer;
            }
        }
        #endregion
        
        #region Body
        
        private string _body;

        /// <summary>
        /// Gets or sets the Body value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(50)]
        public string Body
        {
            get
            {
                return this._body;
            }
            set
            {
                if ((this._body != value))
                {
                    this.ValidateProperty("Body", value);
                    this.RaiseDataMemberChanging("Body");
                    this._body = value;
                    this.RaiseDataMemberChanged("Body");
                }
            }
        }
        #endregion
        
        #region Id_Question
        
        private int _id_Question;

        /// <summary>
        /// Gets or sets the Id_Question value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_Question
        {
            get
            {
                return this._id_Question;
            }
            set
            {
                if ((this._id_Question != value))
                {
                    this.ValidateProperty("Id_Question", value);
                    this.RaiseDataMemberChanging("Id_Question");
                    this._id_Question = value;
                    this.RaiseDataMemberChanged("Id_Question");
                }
            }
        }
        #endregion
        
        #region Id_WebSite
        
        private int _id_WebSite;

        /// <summary>
        /// Gets or sets the Id_WebSite value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_WebSite
        {
            get
            {
                return this._id_WebSite;
            }
            set
            {
                if ((this._id_WebSite != value))
                {
                    this.ValidateProperty("Id_WebSite", value);
                    this.RaiseDataMemberChanging("Id_WebSite");
                    this._id_WebSite = value;
                    this.RaiseDataMemberChanged("Id_WebSite");
                }
            }
        }
        #endregion
        
        #region WebSite
        
        private global::System.Windows.Ria.EntityRef<WebSite> _webSite;
        
        /// <summary>
        /// Gets or sets the WebSite entity for which this entity is the foreign key (FK)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("WebSite_Question", "Id_WebSite", "Id_WebSite", IsForeignKey=true)]
        public WebSite WebSite
        {
            get
            {
                if ((this._webSite == null))
                {
                    this._webSite = new global::System.Windows.Ria.EntityRef<WebSite>(this, "WebSite", this.FilterWebSite);
                }
                return this._webSite.Entity;
            }
            set
            {
                WebSite previous = this.WebSite;
                if ((previous != value))
                {
                    this.ValidateProperty("WebSite", value);
                    if ((previous != null))
                    {
                        this._webSite.Entity = null;
                        previous.Question.Remove(this);
                    }
                    if ((value != null))
                    {
                        this.Id_WebSite = value.Id_WebSite;
                    }
                    else
                    {
                        this.Id_WebSite = default(int);
                    }
                    this._webSite.Entity = value;
                    if ((value != null))
                    {
                        value.Question.Add(this);
                    }
                    this.RaisePropertyChanged("WebSite");
                }
            }
        }
        #endregion
        
        #region Lookup Methods

        /// <summary>
        /// Called when adding a Answer to the collection and sets the Entity Ref value.
        /// </summary>
        private void AttachAnswer(Answer entity)
        {
            entity.Question = this;
        }
        
        /// <summary>
        /// Called when removing a Answer from the collection and clears the Entity Ref value.
        /// </summary>
        private void DetachAnswer(Answer entity)
        {
            entity.Question = null;
        }
        
        /// <summary>
        /// Filter method to be used when trying to find child value in Answer
        /// </summary>
        private bool FilterAnswer(Answer entity)
        {
            return (entity.Id_Question == this.Id_Question);
        }
        
        /// <summary>
        /// Filter method to be used when trying to resolve the WebSite entity for which this entity is the foreign key (FK)
        /// </summary>
        private bool FilterWebSite(WebSite entity)
        {
            return (entity.Id_WebSite == this.Id_WebSite);
        }
        #endregion

        /// <summary>
        /// Computes the primary key value.
        /// </summary>
        /// <returns>The primary key value.</returns>
        public override object GetIdentity()
        {
            return this._id_Question;
        }
    }
}
