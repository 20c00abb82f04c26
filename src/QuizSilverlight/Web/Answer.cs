/*
 * Client-side copy of an answer record exchanged with the quiz service, holding its text, its key,
 * its question's key and a flag. Each scalar setter ignores an unchanged value, validates the new
 * one, then writes the field between changing and changed notifications. The Question reference
 * and the question's Answer collection are kept in step. The reference setter rewrites Id_Question
 * and moves this answer between collections, while FilterQuestion matches the reference on that
 * key.
 */
namespace QuizSilverlight.Web
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Ria;


    /// <summary>
    /// The Answer entity.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/QuizSilverlight.Web")]
    public sealed class Answer : global::System.Windows.Ria.Entity
    {
        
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
                // String != compares contents, so assigning identical text returns early with no
                // validation and no notifications.
                if ((this._body != value))
                {
                    // Checks the value against the property's attributes, here the 50-character
                    // limit, before the changing notification and the write.
                    this.ValidateProperty("Body", value);
                    this.RaiseDataMemberChanging("Body");
                    this._body = value;
                    this.RaiseDataMemberChanged("Body");
                }
            }
        }
        #endregion
        
        #region Id_Answer
        
        /// <summary>
        /// Primary key, returned by GetIdentity.
        /// </summary>
        private int _id_Answer;

        /// <summary>
        /// Gets or sets the Id_Answer value.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_Answer
        {
            get
            {
                return this._id_Answer;
            }
            set
            {
                if ((this._id_Answer != value))
                {
                    this.ValidateProperty("Id_Answer", value);
                    this.RaiseDataMemberChanging("Id_Answer");
                    this._id_Answer = value;
                    this.RaiseDataMemberChanged("Id_Answer");
                }
            }
        }
        #endregion
        
        #region Id_Question
        
        /// <summary>
        /// Foreign key to the owning question. The Question setter writes it, and FilterQuestion
        /// compares against it.
        /// </summary>
        private int _id_Question;

        /// <summary>
        /// Gets or sets the Id_Question value.
        /// </summary>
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
        
        #region IsValid
        
        private bool _isValid;

        /// <summary>
        /// Gets or sets the IsValid value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid
        {
            get
            {
                return this._isValid;
            }
            set
            {
                if ((this._isValid != value))
                {
                    this.ValidateProperty("IsValid", value);
                    this.RaiseDataMemberChanging("IsValid");
                    this._isValid = value;
                    this.RaiseDataMemberChanged("IsValid");
                }
            }
        }
        #endregion
        
        #region Question
        
        /// <summary>
        /// Created lazily by the Question getter. Because the setter reads Question first, this
        /// field is non-null by the time the setter uses it.
        /// </summary>
        private global::System.Windows.Ria.EntityRef<Question> _question;
        
        /// <summary>
        /// Gets or sets the Question entity for which this entity is the foreign key (FK)
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.AssociationAttribute("Question_Answer", "Id_Question", "Id_Question", IsForeignKey=true)]
        public Question Question
        {
            get
            {
                if ((this._question == null))
                {
                    // The reference finds its entity through FilterQuestion, which matches on
                    // Id_Question.
                    this._question = new global::System.Windows.Ria.EntityRef<Question>(this, "Question", this.FilterQuestion);
                }
                return this._question.Entity;
            }
            set
            {
                // Reading through the getter ensures _question exists before the steps below touch
                // it.
                Question previous = this.Question;
                if ((previous != value))
                {
                    this.ValidateProperty("Question", value);
                    if ((previous != null))
                    {
                        // Clearing the reference before removal matters. Remove calls the
                        // question's DetachAnswer, which sets Question to null again, and that
                        // nested call then finds previous already null and stops.
                        this._question.Entity = null;
                        previous.Answer.Remove(this);
                    }
                    if ((value != null))
                    {
                        // Keeps the key in step with the reference. For example, assigning a
                        // question whose Id_Question is 7 sets this answer's Id_Question to 7
                        // through its own validating setter.
                        this.Id_Question = value.Id_Question;
                    }
                    else
                    {
                        // Clearing the reference resets the key to 0.
                        this.Id_Question = default(int);
                    }
                    // Set before the Add below, so the question's AttachAnswer, which assigns
                    // Question back to this, sees no change and does nothing.
                    this._question.Entity = value;
                    if ((value != null))
                    {
                        value.Answer.Add(this);
                    }
                    this.RaisePropertyChanged("Question");
                }
            }
        }
        #endregion
        
        #region Lookup Methods

        /// <summary>
        /// Filter method to be used when trying to resolve the Question entity for which this entity is the foreign key (FK)
        /// </summary>
        private bool FilterQuestion(Question entity)
        {
            // For example, an answer with Id_Question 7 resolves to the loaded question whose key
            // is 7.
            return (entity.Id_Question == this.Id_Question);
        }
        #endregion

        /// <summary>
        /// Computes the primary key value.
        /// </summary>
        /// <returns>The primary key value.</returns>
        public override object GetIdentity()
        {
            // Identity is the boxed primary key, so two answers with equal Id_Answer share one
            // identity.
            return this._id_Answer;
        }
    }
}
