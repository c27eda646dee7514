using System;
using System.Collections.Generic;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20230731122602_updateJobOfferRequest")]
    partial class updateJobOfferRequest
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .UseIdentityColumns()
                .HasAnnotation("ProductVersion", "5.0.17")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            modelBuilder.Entity("DAL.Workflow.Entities.AgentInterview", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool?>("AgentAcceptedInterviewTime")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("ChangedDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<int>("Duration")
                        .HasColumnType("int");

                    b.Property<DateTime>("EndDate")
                        .HasColumnType("datetime2");

                    b.Property<bool>("ForRepeatSendApproveForExecution")
                        .HasColumnType("bit");

                    b.Property<bool?>("IsApprovedByRegionalManager")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<List<string>>("MeetingAttachmentFiles")
                        .HasColumnType("nvarchar(max)");

                    b.Property<Guid?>("MeetingInformationId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("MeetingInformationJson")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("MeetingName")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<int>("MeetingNumber")
                        .HasColumnType("int");

                    b.Property<string>("MeetingPermalink")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("MeetingPlace")
                        .HasMaxLength(250)
                        .HasColumnType("nvarchar(250)");

                    b.Property<DateTime>("MeetingStart")
                        .HasColumnType("datetime2");

                    b.Property<byte>("MeetingStatus")
                        .HasColumnType("tinyint");

                    b.Property<Guid>("OwnerId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("RoleCode")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.Property<string>("RoleTitle")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<string>("StatusForAgent")
                        .HasMaxLength(250)
                        .HasColumnType("nvarchar(250)");

                    b.Property<uint?>("WorkflowBaseId")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("OwnerId");

                    b.HasIndex("WorkflowBaseId");

                    b.ToTable("AgentInterviews");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.ElectronicSignatureData", b =>
                {
                    b.Property<uint>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<uint>("Id"));

                    b.Property<bool>("CertificateUsage")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasDefaultValue(false);

                    b.Property<int>("CompanyResponsibles")
                        .HasMaxLength(200)
                        .HasColumnType("int");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<Guid>("CreatorOfProgramRegistrationId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool?>("ElectronicSignatureResult")
                        .HasColumnType("bit");

                    b.Property<bool?>("ElectronicSignatureResultAgent")
                        .HasColumnType("bit");

                    b.Property<bool?>("ElectronicSignatureResultSeller")
                        .HasColumnType("bit");

                    b.Property<long?>("ElectronicSignatureResultTime")
                        .HasColumnType("bigint");

                    b.Property<long?>("ElectronicSignatureResultTimeAgent")
                        .HasColumnType("bigint");

                    b.Property<long?>("ElectronicSignatureResultTimeSeller")
                        .HasColumnType("bigint");

                    b.Property<bool>("HideServicesAndPrices")
                        .HasColumnType("bit");

                    b.Property<bool>("HideServicesAndPricesAgent")
                        .HasColumnType("bit");

                    b.Property<bool>("HideServicesAndPricesSeller")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<long?>("QueuePositionNumber")
                        .HasColumnType("bigint");

                    b.Property<byte>("QueueStateEnum")
                        .HasColumnType("tinyint");

                    b.HasKey("Id");

                    b.ToTable("ElectronicSignatureDatas");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.ExpressCheck", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("ChangedDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("RegistrationCountry")
                        .HasMaxLength(50)
                        .HasColumnType("nvarchar(50)");

                    b.Property<string>("SwiftCode")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.Property<uint?>("WorkflowBaseId")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("WorkflowBaseId");

                    b.ToTable("ExpressChecks");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.JobOfferRequest", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("ChangedDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<int>("Currency")
                        .HasColumnType("int");

                    b.Property<float?>("DeclarationCost")
                        .HasColumnType("real");

                    b.Property<bool>("HideEvaluation")
                        .HasColumnType("bit");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("Limitation")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("ServicePriceJsonData")
                        .HasColumnType("nvarchar(max)");

                    b.Property<float?>("ServiceTotalCost")
                        .HasColumnType("real");

                    b.Property<uint?>("WorkflowBaseId")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("WorkflowBaseId");

                    b.ToTable("JobOfferRequests");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.Url", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("UrlAddress")
                        .HasMaxLength(1000)
                        .HasColumnType("nvarchar(1000)");

                    b.HasKey("Id");

                    b.ToTable("Urls");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WithdrawApplication", b =>
                {
                    b.Property<uint>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<uint>("Id"));

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<int>("CurrentApplicationState")
                        .HasColumnType("int");

                    b.Property<int>("LastApplicationState")
                        .HasColumnType("int");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("Place")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<uint>("WorkflowBaseId")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("WorkflowBaseId");

                    b.ToTable("WithdrawApplications");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowBase", b =>
                {
                    b.Property<uint>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<uint>("Id"));

                    b.Property<Guid>("AgentCompanyId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("AgentCompanyName")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<Guid?>("AgentId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("AgentLastName")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("AgentUserName")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("FinishDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("ProjectLocation")
                        .HasMaxLength(1000)
                        .HasColumnType("nvarchar(1000)");

                    b.Property<string>("ProjectName")
                        .HasMaxLength(1000)
                        .HasColumnType("nvarchar(1000)");

                    b.Property<string>("ProjectRegion")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("ProjectType")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<Guid>("ProviderCompanyId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("ProviderCompanyName")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<Guid?>("ProviderId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("ProviderLastName")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<Guid>("RegionalPartnerCompanyId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("RegionalPartnerCompanyName")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<Guid?>("RegionalPartnerId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("RegionalPartnerLastName")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<Guid>("SolutionId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("SolutionName")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<string>("SolutionProjectName")
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.Property<string>("SolutionUI")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<Guid>("ThematicTaskId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("ThematicTaskName")
                        .HasMaxLength(255)
                        .HasColumnType("nvarchar(255)");

                    b.Property<int>("WorkflowState")
                        .HasColumnType("int");

                    b.Property<string>("WorkflowType")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("nvarchar(100)");

                    b.HasKey("Id");

                    b.HasIndex("SolutionId");

                    b.ToTable("WorkflowBases");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowPermission", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<Guid?>("DocumentId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("RoleCode")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<uint?>("WorkflowBaseId")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("DocumentId");

                    b.HasIndex("WorkflowBaseId");

                    b.ToTable("WorkflowPermissions");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowRule", b =>
                {
                    b.Property<uint>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<uint>("Id"));

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<Guid?>("DocumentId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("RoleCode")
                        .HasMaxLength(20)
                        .HasColumnType("nvarchar(20)");

                    b.HasKey("Id");

                    b.HasIndex("DocumentId");

                    b.ToTable("WorkflowRules");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowUserControlStatus", b =>
                {
                    b.Property<uint>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<uint>("Id"));

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<bool>("State")
                        .HasColumnType("bit");

                    b.Property<string>("Status")
                        .IsRequired()
                        .HasMaxLength(4000)
                        .HasColumnType("nvarchar(4000)");

                    b.Property<uint?>("WorkflowBaseId")
                        .HasColumnType("int");

                    b.HasKey("Id");

                    b.HasIndex("WorkflowBaseId");

                    b.ToTable("WorkflowUserControlStatuses");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.AgentInterview", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.WorkflowBase", null)
                        .WithMany("AgentInterviews")
                        .HasForeignKey("WorkflowBaseId");

                    b.OwnsOne("DAL.Workflow.Entities.Approve", "Approve", b1 =>
                        {
                            b1.Property<Guid>("AgentInterviewId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<DateTime?>("ChangedDate")
                                .HasColumnType("datetime2");

                            b1.Property<DateTime>("CreatedDate")
                                .HasColumnType("datetime2");

                            b1.Property<DateTime?>("LastModified")
                                .HasColumnType("datetime2");

                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasMaxLength(100)
                                .HasColumnType("nvarchar(100)");

                            b1.Property<bool?>("State")
                                .HasColumnType("bit");

                            b1.HasKey("AgentInterviewId");

                            b1.ToTable("AgentInterviews");

                            b1.WithOwner()
                                .HasForeignKey("AgentInterviewId");
                        });

                    b.OwnsOne("DAL.Workflow.Entities.Url", "LoginOnMeetingUrl", b1 =>
                        {
                            b1.Property<Guid>("AgentInterviewId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("UrlAddress")
                                .IsRequired()
                                .HasMaxLength(1000)
                                .HasColumnType("nvarchar(1000)");

                            b1.HasKey("AgentInterviewId");

                            b1.ToTable("AgentInterviews");

                            b1.WithOwner()
                                .HasForeignKey("AgentInterviewId");
                        });

                    b.Navigation("Approve");

                    b.Navigation("LoginOnMeetingUrl");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.ExpressCheck", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.WorkflowBase", null)
                        .WithMany("ExpressCheck")
                        .HasForeignKey("WorkflowBaseId");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.JobOfferRequest", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.WorkflowBase", null)
                        .WithMany("JobOfferRequests")
                        .HasForeignKey("WorkflowBaseId");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WithdrawApplication", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.WorkflowBase", null)
                        .WithMany("WithdrawApplications")
                        .HasForeignKey("WorkflowBaseId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowBase", b =>
                {
                    b.OwnsOne("DAL.Workflow.Entities.Project", "Project", b1 =>
                        {
                            b1.Property<uint>("WorkflowBaseId")
                                .HasColumnType("int");

                            b1.Property<string>("BeneficiaryName")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<string>("DirectionLeader")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<string>("JustificationExecution")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<string>("LeadEmployeFullName")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<string>("LeadEmployePhone")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<string>("ProjectDescription")
                                .HasMaxLength(1000)
                                .HasColumnType("nvarchar(1000)");

                            b1.Property<string>("ProjectEmployee")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<decimal?>("ProjectExpenseSum")
                                .HasColumnType("decimal(18,2)");

                            b1.Property<string>("ProjectInn")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<int>("ProjectOrganization")
                                .HasColumnType("int");

                            b1.Property<string>("ProjectPhoneNumber")
                                .HasMaxLength(255)
                                .HasColumnType("nvarchar(255)");

                            b1.Property<decimal?>("RegionalProject")
                                .HasColumnType("decimal(18,2)");

                            b1.Property<DateTime?>("StartProjectDate")
                                .HasColumnType("datetime2");

                            b1.HasKey("WorkflowBaseId");

                            b1.ToTable("WorkflowBases");

                            b1.WithOwner()
                                .HasForeignKey("WorkflowBaseId");
                        });

                    b.Navigation("Project");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowPermission", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.WorkflowRule", "WorkflowRule")
                        .WithMany("WorkflowPermissionList")
                        .HasForeignKey("DocumentId");

                    b.HasOne("DAL.Workflow.Entities.WorkflowBase", "WorkflowBase")
                        .WithMany("WorkflowPermissionList")
                        .HasForeignKey("WorkflowBaseId");

                    b.Navigation("WorkflowBase");

                    b.Navigation("WorkflowRule");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowRule", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.ElectronicSignatureData", null)
                        .WithMany("WorkflowRuleList")
                        .HasForeignKey("DocumentId");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowUserControlStatus", b =>
                {
                    b.HasOne("DAL.Workflow.Entities.WorkflowBase", null)
                        .WithMany("WorkflowUserControlStatuses")
                        .HasForeignKey("WorkflowBaseId");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.ElectronicSignatureData", b =>
                {
                    b.Navigation("WorkflowRuleList");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowBase", b =>
                {
                    b.Navigation("AgentInterviews");

                    b.Navigation("ExpressCheck");

                    b.Navigation("JobOfferRequests");

                    b.Navigation("WithdrawApplications");

                    b.Navigation("WorkflowPermissionList");

                    b.Navigation("WorkflowUserControlStatuses");
                });

            modelBuilder.Entity("DAL.Workflow.Entities.WorkflowRule", b =>
                {
                    b.Navigation("WorkflowPermissionList");
                });
#pragma warning restore 612, 618
        }
    }
}
