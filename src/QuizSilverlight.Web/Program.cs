/*
 * Serves the quiz rows over HTTP. Each of the four GET routes under the service path asks the one
 * shared QuizService for a table and wraps the list in the JSON envelope built by QueryResult.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using QuizSilverlight.Web;

WebApplicationBuilder builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Services.AddSingleton<QuizService>();
// A null naming policy keeps names such as Id_WebSite and RootResults as written instead of
// camel-casing them.
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
WebApplication app = builder.Build();

// The QuizService domain service, where the client's QuizContext asks for it.
const string Service = "/ClientBin/QuizSilverlight-Web-QuizService.svc/";
app.MapGet(Service + "GetWebSite", (QuizService quiz) => QueryResult(quiz.GetWebSite()));
app.MapGet(Service + "GetParticipant", (QuizService quiz) => QueryResult(quiz.GetParticipant()));
app.MapGet(Service + "GetQuestion", (QuizService quiz) => QueryResult(quiz.GetQuestion()));
app.MapGet(Service + "GetAnswer", (QuizService quiz) => QueryResult(quiz.GetAnswer()));
app.Run();

static IResult QueryResult<T>(List<T> rows)
{
    return Results.Json(new { RootResults = rows, TotalCount = rows.Count });
}
